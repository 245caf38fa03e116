// The console host: does Unity's part for the game's scripts. It registers the scenes, runs frames and turns typed commands into taps, keys, native messages and collisions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	/// <summary>Registers the scenes and loads scene 0, as Unity does at start.</summary>
	public static void Start()
	{
		Engine.Reset();
		ResetGameStatics();
		PlayerPrefs.Reload();
		Scenes.Register();
		Engine.LoadNow(0);
		Engine.Frame();
	}

	static void Say(string line) { Console.WriteLine(line); }

	static Dictionary<FieldInfo, object> initialStatics;
	/// <summary>A start is a new process: the game's static fields take the values they had before the game first ran.</summary>
	static void ResetGameStatics()
	{
		if (initialStatics == null)
		{
			initialStatics = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(Komunikacija).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.IsInitOnly))
					initialStatics[f] = Copy(f.GetValue(null));
			}
		}
		else foreach (var pair in initialStatics) pair.Key.SetValue(null, Copy(pair.Value));
	}
	static object Copy(object value) { return value is Array a ? a.Clone() : value; }

	/// <summary>Runs one typed command; false on quit.</summary>
	public static bool Execute(string line)
	{
		// The command word is words[0]; arg is the rest of the trimmed line after that word, with
		// inner spaces kept. For example, "tap  Play Button" gives words tap, Play and Button, and
		// arg "Play Button".
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		string arg = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
		// An exception from any command is printed as "error: ..." and true is returned, so a bad
		// line does not end the script. For example, "wait x" fails in float.Parse and the next
		// line still runs.
		try
		{
			switch (words[0])
			{
				case "tap": return Pointer(arg, true, true);
				case "press": return Pointer(arg, true, false);
				case "move": return Pointer(arg, false, false);
				// Lifts the mouse and, through the Ended phase, every finger in touchList, then
				// runs a frame so the scripts see the release.
				case "release": Input.Release(); Touch(Input.mousePosition, TouchPhase.Ended, false); Engine.Frame(); return true;
				case "swipe": return Swipe(arg);
				case "key":
					// Enum.TryParse is case-sensitive here, so the name must match the KeyCode
					// member exactly. Down and up each get their own frame, so a key-down and a
					// key-up are seen in different frames.
					if (!Enum.TryParse(arg, out KeyCode key)) { Say("no key named " + arg); return true; }
					Input.Key(key, true); Engine.Frame(); Input.Key(key, false); Engine.Frame(); return true;
				case "type": TouchScreenKeyboard.Type(arg); Engine.Frame(); return true;
				// The invariant culture makes "0.5" parse the same way on every system locale.
				case "wait": Engine.Frames(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); return true;
				case "send": return Send(words);
				case "collide": return Collide(words);
				case "mic": Microphone.FeedWav(arg); Say("microphone: " + arg); return true;
				// Prefs are saved after the pause is delivered, so values that pause handlers
				// write are included. Quit below saves in the same order and returns false, which
				// ends Program's read loop.
				case "pause": Engine.ApplicationPause(true); PlayerPrefs.Save(); Engine.Frame(); return true;
				case "resume": Engine.ApplicationPause(false); Engine.Frame(); return true;
				case "show": Show(arg); return true;
				case "pref": Say(arg + " = " + Pref(arg)); return true;
				case "scene": Say(SceneLine()); return true;
				case "quit": Engine.ApplicationQuit(); PlayerPrefs.Save(); return false;
				default: Say("unknown command: " + words[0]); return true;
			}
		}
		catch (Exception e) { Say("error: " + e.Message); return true; }
	}

	/// <summary>The live object of that name (or path), active ones first.</summary>
	public static GameObject Named(string name)
	{
		// GameObject.Find is tried first. The fallback matches the exact name over everything
		// Engine.All lists, so an inactive object can be returned.
		GameObject found = GameObject.Find(name);
		if (found) return found;
		return Engine.All<GameObject>().FirstOrDefault(g => g.name == name);
	}

	/// <summary>Where an object is on screen, through the camera that sees its layer.</summary>
	public static Vector3 ScreenPoint(GameObject go)
	{
		// Cameras that are active and enabled sort first, then those of higher depth. The first
		// whose cullingMask has the object's layer bit is used. For example, layer 5 is bit 32:
		// the HUD camera's mask (1 << 5) matches it and the main camera's ~(1 << 5) does not. If
		// no camera matches, the screen centre is used. z is always dropped.
		Camera cam = Engine.All<Camera>().OrderByDescending(c => c.gameObject.activeInHierarchy && c.enabled).ThenByDescending(c => c.depth)
			.FirstOrDefault(c => (c.cullingMask & (1 << go.layer)) != 0);
		Vector3 p = cam ? cam.WorldToScreenPoint(go.transform.position) : new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		return new Vector3(p.x, p.y, 0f);
	}

	/// <summary>
	/// tap gives press=true, release=true; press gives true, false; move gives false, false. Each
	/// phase is followed by its own frame.
	/// </summary>
	static bool Pointer(string name, bool press, bool release)
	{
		GameObject target = Named(name);
		if (!target) { Say("no object named " + name); return true; }
		if (!target.activeInHierarchy) Say(name + " is not active: the tap finds nothing there");
		Vector3 p = ScreenPoint(target);
		// A press while another is held is one more finger on the screen; the mouse stays with the first.
		bool anotherFinger = press && !release && Input.GetMouseButton(0);
		Input.PointAt(p, target, anotherFinger);
		if (press) { if (!anotherFinger) Input.Press(); Touch(p, TouchPhase.Began, anotherFinger); } else Touch(p, TouchPhase.Moved, false);
		Engine.Frame();
		// The release comes one frame after the press, so scripts see the pointer held for one
		// frame.
		if (release) { Input.Release(); Touch(p, TouchPhase.Ended, false); Engine.Frame(); }
		return true;
	}

	/// <summary>The touch of the last finger down (a new one when asked); Ended lifts every finger.</summary>
	static void Touch(Vector3 p, TouchPhase phase, bool newFinger)
	{
		// touchList is never shortened here. An Ended phase only marks every touch, and a later
		// Began replaces the last entry. For example, an empty list gives last = -1: the touch
		// gets fingerId 0 and is added. A second finger gets fingerId equal to the old count. A
		// Moved touch replaces the last entry, and its deltaPosition is new minus old position.
		int last = Input.touchList.Count - 1;
		UnityEngine.Touch t = new UnityEngine.Touch { fingerId = newFinger ? last + 1 : Math.Max(last, 0), position = p, phase = phase, tapCount = 1 };
		if (newFinger || last < 0) Input.touchList.Add(t);
		else if (phase == TouchPhase.Ended) for (int i = 0; i <= last; i++) { UnityEngine.Touch f = Input.touchList[i]; f.phase = phase; Input.touchList[i] = f; }
		else { t.deltaPosition = (Vector3)t.position - (Vector3)Input.touchList[last].position; Input.touchList[last] = t; }
	}

	static bool Swipe(string direction)
	{
		Vector3 d = direction == "left" ? Vector3.left : direction == "right" ? Vector3.right : direction == "up" ? Vector3.up : direction == "down" ? Vector3.down : Vector3.zero;
		if (d == Vector3.zero) { Say("swipe left|right|up|down"); return true; }
		// Both the start point and the steps scale by the width, even for up and down. For
		// example, with width 1000 and "right", the start is x = 500 - 350 = 150, and the five
		// steps of 140 reach 290, 430, 570, 710 and 850.
		Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f) - d * Screen.width * 0.35f;
		Input.PointAt(start, null); Input.Press(); Touch(start, TouchPhase.Began, false); Engine.Frame();
		for (int i = 1; i <= 5; i++) { Input.PointAt(start + d * Screen.width * 0.14f * i, null); Touch(Input.mousePosition, TouchPhase.Moved, false); Engine.Frame(); }
		Input.Release(); Touch(Input.mousePosition, TouchPhase.Ended, false); Engine.Frame();
		return true;
	}

	static bool Send(string[] words)
	{
		if (words.Length < 3) { Say("send OBJECT METHOD [ARG]"); return true; }
		// Only objects that GameObject.Find returns are used, unlike Named. Words after the method
		// are joined with single spaces into one string argument, so "send A M x  y" passes "x y".
		GameObject target = GameObject.Find(words[1]);
		if (!target) { Say("no active object named " + words[1]); return true; }
		string value = words.Length > 3 ? string.Join(" ", words.Skip(3)) : null;
		if (value == null) target.SendMessage(words[2]); else target.SendMessage(words[2], value);
		Engine.Frame();
		return true;
	}

	static bool Collide(string[] words)
	{
		// a is the receiver and b is the other object. If b has no Collider, a BoxCollider is
		// added to it, and it stays there. Each MonoBehaviour on a gets the trigger and collision
		// messages with that Collider, and the particle message with b itself.
		GameObject a = words.Length > 2 ? Named(words[1]) : null, b = words.Length > 2 ? Named(words[2]) : null;
		if (!a || !b) { Say("collide OBJECT OTHER: both must exist"); return true; }
		// When both objects are inactive, only a's name is printed.
		if (!a.activeInHierarchy || !b.activeInHierarchy) { Say("collide: " + (a.activeInHierarchy ? b.name : a.name) + " is not active: no collision"); return true; }
		Collider other = b.GetComponent<Collider>() ?? b.AddComponent<BoxCollider>();
		foreach (MonoBehaviour m in a.GetComponents<MonoBehaviour>())
		{
			Engine.Send(m, "OnTriggerEnter", other);
			Engine.Send(m, "OnCollisionEnter", other);
			Engine.Send(m, "OnParticleCollision", b);
		}
		Engine.Frame();
		return true;
	}

	public static string Pref(string key)
	{
		// A sentinel default separates the types. If GetString gives the sentinel back, the key is
		// read as an int. If that gives back int.MinValue, it is read as a float, printed in the
		// invariant culture.
		if (!PlayerPrefs.HasKey(key)) return "(none)";
		string s = PlayerPrefs.GetString(key, "\u0001");
		if (s != "\u0001") return s;
		int i = PlayerPrefs.GetInt(key, int.MinValue);
		return i != int.MinValue ? i.ToString() : PlayerPrefs.GetFloat(key).ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	public static void Show(string name)
	{
		GameObject go = Named(name);
		if (!go) { Say("no object named " + name); return; }
		// Builds one line: active state, then each part the object has (text, transform, texture
		// and tiling, sprite colour, audio, animator state), then its direct children, with
		// "(off)" after those not activeSelf.
		StringBuilder sb = new StringBuilder(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive"));
		TextMesh tm = go.GetComponent<TextMesh>();
		if (tm) sb.Append(", text \"" + tm.text + "\"");
		UnityEngine.UI.Text ut = go.GetComponent<UnityEngine.UI.Text>();
		if (ut) sb.Append(", text \"" + ut.text + "\"");
		sb.Append(", position " + go.transform.position + ", scale " + go.transform.localScale);
		Renderer r = go.GetComponent<Renderer>();
		if (r && r.material.mainTexture) sb.Append(", texture " + r.material.mainTexture.name + " tiling " + r.material.mainTextureScale);
		if (r is SpriteRenderer sr) sb.Append(", colour " + sr.color);
		AudioSource a = go.GetComponent<AudioSource>();
		if (a) sb.Append(a.isPlaying ? ", playing " + (a.clip ? a.clip.name : "") : ", not playing");
		Animator an = go.GetComponent<Animator>();
		if (an) sb.Append(", animator " + an.StateName);
		if (go.transform.childCount > 0)
			sb.Append(", children " + string.Join(" ", go.transform.Cast<Transform>().Select(c => c.name + (c.gameObject.activeSelf ? "" : "(off)"))));
		Say(sb.ToString());
	}

	public static string SceneLine()
	{
		// Counts an object when it is active in the hierarchy and has at least one MonoBehaviour
		// from an assembly other than GameObject's. Names are deduplicated, so two objects with
		// the same name print once.
		var active = Engine.All<GameObject>().Where(g => g.activeInHierarchy && g.GetComponents<MonoBehaviour>().Any(m => m.GetType().Assembly != typeof(GameObject).Assembly)).Select(g => g.name).Distinct();
		return "scene " + Application.loadedLevel + " (" + Application.loadedLevelName + "): " + string.Join(", ", active);
	}
}
