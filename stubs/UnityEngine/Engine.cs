// The engine stand-in's core loop, in place of Unity's player: lifecycle calls in Unity's order, frames, coroutines, Invoke timers, Destroy, Instantiate, scene loading and scene wiring.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer { public float at; public Action action; public MonoBehaviour owner; public string method; public float repeat = -1f; }
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static bool building;
		public const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>Builders of the scenes that exist here, by index and name.</summary>
		public static readonly Dictionary<int, Action> sceneBuilders = new Dictionary<int, Action>();
		public static readonly Dictionary<string, int> sceneIndexes = new Dictionary<string, int>();
		public static int loadedLevel = -1;
		public static string loadedLevelName = "";
		static object pendingScene;
		static readonly List<AsyncOperation> pendingOperations = new List<AsyncOperation>();
		/// <summary>Called for each frame's input before the frame runs (the host's hook).</summary>
		public static event Action BeforeFrame;

		public static void RegisterScene(int index, string name, Action builder)
		{
			sceneIndexes[name] = index;
			if (builder != null) sceneBuilders[index] = builder;
		}

		/// <summary>Forgets every object and timer: a fresh start for a new run or test.</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray()) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			GameObject.all.Clear(); timers.Clear(); coroutines.Clear(); destroyQueue.Clear(); pendingOperations.Clear();
			pendingScene = null; loadedLevel = -1; loadedLevelName = "";
			Time.Reset(); Input.Reset(); Microphone.Reset();
			Physics.gravity = new Vector3(0f, -9.81f, 0f); AudioListener.volume = 1f;
		}

		// ---------- lifecycle ----------
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		internal static MethodInfo FindMethod(Type type, string name, object arg)
		{
			if (!methodCache.TryGetValue((type, name), out MethodInfo[] candidates))
			{
				List<MethodInfo> found = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					found.AddRange(t.GetMethods(Members | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1));
				methodCache[(type, name)] = candidates = found.ToArray();
			}
			foreach (MethodInfo m in candidates)
			{
				ParameterInfo[] p = m.GetParameters();
				if (arg == null || p.Length == 0 || p[0].ParameterType.IsInstanceOfType(arg) || IsConvertible(arg, p[0].ParameterType)) return m;
			}
			return null;
		}
		static bool IsConvertible(object arg, Type to) { return arg is IConvertible && to.IsPrimitive; }

		/// <summary>Calls a message method by name, if the behaviour has it; a returned IEnumerator runs as a coroutine.</summary>
		internal static bool Call(MonoBehaviour m, string name, object arg, bool withArg)
		{
			MethodInfo method = FindMethod(m.GetType(), name, arg);
			if (method == null) return false;
			try
			{
				object[] args = method.GetParameters().Length == 0 ? null : new[] { arg != null && method.GetParameters()[0].ParameterType.IsPrimitive ? Convert.ChangeType(arg, method.GetParameters()[0].ParameterType) : arg };
				object result = method.Invoke(m, args);
				if (result is IEnumerator routine) StartCoroutine(m, routine, null);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (FormatException e) { Debug.LogException(e); }
			return true;
		}

		internal static void Awaken(Component c)
		{
			if (!(c is MonoBehaviour m) || m.awoken) return;
			m.awoken = true;
			Call(m, "Awake", null, false);
			if (m.enabledFlag && m.gameObject.activeInHierarchy) Call(m, "OnEnable", null, false);
		}

		internal static void ActivationChanged(GameObject root, bool nowActive)
		{
			foreach (GameObject go in root.transform.SelfAndDescendants().ToArray())
			{
				bool reached = true;
				for (Transform t = go.transform; t != root.transform && reached; t = t.parent) reached = t.gameObject.active;
				if (!reached) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (!(c is MonoBehaviour m) || !m) continue;
					if (nowActive) { if (!m.awoken) Awaken(m); else if (m.enabledFlag) Call(m, "OnEnable", null, false); }
					else if (m.awoken)
					{
						if (m.enabledFlag) Call(m, "OnDisable", null, false);
						foreach (Coroutine co in coroutines.Where(co => co.owner == m)) co.done = true;
					}
				}
			}
		}

		static void AwakenScene(IEnumerable<GameObject> objects)
		{
			foreach (GameObject go in objects.ToArray())
				if (go && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) if (c) Awaken(c);
		}

		// ---------- coroutines and timers ----------
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { routine = routine, owner = owner, methodName = name };
			if (!owner.gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!"); co.done = true; return co; }
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e) { co.done = true; Debug.LogException(e); return; }
			object y = co.routine.Current;
			if (y is WaitForSeconds w) co.waitingFor = Time.time + w.seconds;
			else if (y is WaitForSecondsRealtime r) co.waitingFor = -(Time.realtimeSinceStartup + r.seconds) - 1f;
			else co.waitingFor = y;
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.waitingFor;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (w is float at) return at < 0 ? Time.realtimeSinceStartup >= -at - 1f : Time.time >= at;
			if (w is Coroutine inner) return inner.done;
			if (w is AsyncOperation op) return op.isDone;
			if (w is WWW www) return www.isDone;
			if (w is IEnumerator) { co.waitingFor = StartCoroutine(co.owner, (IEnumerator)w, null); return false; }
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && (!co.owner || !co.owner.gameObject.activeInHierarchy)) co.done = true;
				else if (!co.done && Ready(co, endOfFrame)) Step(co);
			coroutines.RemoveAll(co => co.done);
		}

		static void RunTimers()
		{
			foreach (Timer t in timers.ToArray())
			{
				if (Time.time < t.at || !timers.Contains(t)) continue;
				if (t.repeat > 0f) t.at += t.repeat; else timers.Remove(t);
				if (t.action != null) t.action();
				else if (t.owner) { if (!Call(t.owner, t.method, null, false)) Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called."); }
				else timers.Remove(t);
			}
		}

		// ---------- frames ----------
		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject go in GameObject.all.ToArray())
				if (go && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour m && m && m.awoken && m.enabledFlag && go.activeInHierarchy) yield return m;
		}

		/// <summary>Runs one frame: Start, FixedUpdate, Update, coroutines, Invoke timers, LateUpdate, end of frame.</summary>
		public static void Frame()
		{
			BeforeFrame?.Invoke();
			Time.Advance();
			foreach (MonoBehaviour m in Running().ToArray())
				if (!m.started && m && m.enabledFlag && m.gameObject.activeInHierarchy) { m.started = true; Call(m, "Start", null, false); }
			// FixedUpdate runs once per frame here, always before Update. Unity instead runs it on
			// a fixed timestep, zero or more times in a frame.
			foreach (MonoBehaviour m in Running().ToArray()) if (m.started) Call(m, "FixedUpdate", null, false);
			// Rigidbodies move once per frame by that frame's deltaTime, in step with the single
			// FixedUpdate call, not on Unity's fixed physics step.
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>()) body.Move(Time.deltaTime);
			foreach (MonoBehaviour m in Running().ToArray()) if (m.started && m && m.enabledFlag) Call(m, "Update", null, false);
			RunCoroutines(false);
			RunTimers();
			foreach (MonoBehaviour m in Running().ToArray()) if (m.started && m && m.enabledFlag) Call(m, "LateUpdate", null, false);
			RunCoroutines(true);
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			if (pendingScene != null) { object s = pendingScene; pendingScene = null; LoadNow(s); }
			Input.EndFrame();
			// A web answer takes real time: while a request is out, a frame lasts as long as on a phone.
			if (WWW.pending > 0) System.Threading.Thread.Sleep((int)(Time.unscaledDeltaTime * 1000f));
		}

		public static void Frames(float seconds) { for (int i = 0; i < Mathf.CeilToInt(seconds * Time.frameRate); i++) Frame(); }

		/// <summary>Every live object of a type, active or not (GameObjects or components), in creation order.</summary>
		public static T[] All<T>() where T : Object
		{
			return GameObject.all.Where(g => g).SelectMany(g => typeof(T) == typeof(GameObject) ? new Object[] { g } : g.components.Where(c => c).Cast<Object>()).OfType<T>().ToArray();
		}

		/// <summary>Calls a message method on a behaviour, as the engine does for collisions and native messages.</summary>
		public static bool Send(MonoBehaviour m, string name, object arg) { return Call(m, name, arg, true); }

		/// <summary>The app ends: OnApplicationQuit, then every object is destroyed (OnDisable, OnDestroy), as Unity does on quit.</summary>
		public static void ApplicationQuit()
		{
			foreach (MonoBehaviour m in Running().ToArray()) Call(m, "OnApplicationQuit", null, false);
			foreach (GameObject go in GameObject.all.ToArray()) if (go && go.transform.parent == null) DestroyNow(go);
		}

		/// <summary>Unity's OnApplicationPause / pause and resume from the host.</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour m in Running().ToArray()) Call(m, "OnApplicationPause", paused, true);
		}

		// ---------- destroy ----------
		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				if (go.activeInHierarchy) foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour m && m.awoken && m.enabledFlag) Call(m, "OnDisable", null, false);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.transform.SetParent(null, false);
				go.destroyed = true;
				GameObject.all.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour m && m.awoken && m.enabledFlag && m.gameObject.activeInHierarchy) Call(m, "OnDisable", null, false);
				DestroyComponent(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}
		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy", null, false);
			c.destroyed = true;
			timers.RemoveAll(t => t.owner == c);
			foreach (Coroutine co in coroutines.Where(co => co.owner == c)) co.done = true;
		}

		// ---------- instantiate ----------
		internal static Object Clone(Object original, Transform parent)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) { Object copy = (Object)Activator.CreateInstance(original.GetType(), true); CopyFields(original, copy, null); copy.name = original.name; return copy; }
			var map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject clone = CloneTree(source, map);
			building = wasBuilding;
			foreach (var pair in map) if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
			clone.name = source.name + "(Clone)";
			clone.transform.SetParent(parent, false);
			clone.transform.localPosition = parent ? source.transform.localPosition : source.transform.position;
			if (!building) AwakenScene(clone.transform.SelfAndDescendants());
			return original is GameObject ? clone : map[original];
		}
		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
			map[source] = copy; map[source.transform] = copy.transform;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components)
				if (!(c is Transform) && c) { Component n = copy.AddComponent(c.GetType()); map[c] = n; if (c is Behaviour b) ((Behaviour)n).enabledFlag = b.enabledFlag; }
			foreach (Transform child in source.transform.children)
			{
				GameObject cc = CloneTree(child.gameObject, map);
				cc.transform.SetParent(copy.transform, false);
				cc.transform.localPosition = child.localPosition;
			}
			return copy;
		}
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Members | BindingFlags.DeclaredOnly))
				{
					if (f.DeclaringType == typeof(Behaviour) || f.DeclaringType == typeof(Component) || f.IsInitOnly) continue;
					object v = f.GetValue(from);
					if (v is Object o && map != null && map.TryGetValue(o, out Object mapped)) v = mapped;
					else if (v is Array a && !(v is string)) v = a.Clone();
					f.SetValue(to, v);
				}
		}

		// ---------- scenes ----------
		public static int SceneIndex(object scene)
		{
			if (scene is int i) return i;
			return sceneIndexes.TryGetValue((string)scene, out int index) ? index : -1;
		}

		internal static AsyncOperation RequestLoad(object scene)
		{
			AsyncOperation op = new AsyncOperation();
			pendingScene = scene;
			pendingOperations.Add(op);
			return op;
		}

		/// <summary>Loads a scene at once: destroys the old scene's objects but those kept, builds the new one, wires it and wakes it.</summary>
		public static void LoadNow(object scene)
		{
			int index = SceneIndex(scene);
			foreach (GameObject go in GameObject.all.ToArray())
				if (go && go.transform.parent == null && !go.keep) DestroyNow(go);
			loadedLevel = index;
			loadedLevelName = scene as string ?? sceneIndexes.FirstOrDefault(p => p.Value == index).Key ?? index.ToString();
			List<GameObject> before = GameObject.all.ToList();
			if (sceneBuilders.TryGetValue(index, out Action builder))
			{
				building = true;
				try { builder(); Wire(GameObject.all.Except(before).ToList()); }
				finally { building = false; }
			}
			else Debug.Log("Scene " + scene + " has no objects here: its scripts are not in this build; it loads empty.");
			foreach (AsyncOperation op in pendingOperations) op.isDone = true;
			pendingOperations.Clear();
			AwakenScene(GameObject.all.Except(before));
		}

		// ---------- wiring ----------
		/// <summary>How long an array field is when the builder left it unset.</summary>
		public static int DefaultArrayLength = 4;

		static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }
		static bool Serialized(FieldInfo f) { return !f.IsStatic && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false); }

		/// <summary>Fills what a scene would have filled in the fields of the scene's game components that the builder left unset.</summary>
		public static void Wire(List<GameObject> objects)
		{
			// In Unity an unassigned reference field stays null. Here every unset serialized field
			// of the new scene's game scripts is filled, and scripts made along the way join the
			// queue, so they get filled too.
			var queue = new Queue<MonoBehaviour>(objects.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => !IsEngineType(m.GetType())));
			var done = new HashSet<MonoBehaviour>();
			while (queue.Count > 0)
			{
				MonoBehaviour m = queue.Dequeue();
				if (!done.Add(m)) continue;
				for (Type t = m.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(Members | BindingFlags.DeclaredOnly))
						if (Serialized(f)) WireField(m, f, queue);
			}
		}

		static void WireField(MonoBehaviour owner, FieldInfo f, Queue<MonoBehaviour> queue)
		{
			object value = f.GetValue(owner);
			Type type = f.FieldType;
			if (type == typeof(string)) { if (value == null) f.SetValue(owner, ""); return; }
			if (type.IsArray)
			{
				Type e = type.GetElementType();
				// An unset array gets DefaultArrayLength elements (4 unless changed) where Unity
				// would give an empty array, and each empty Object slot is filled by Make.
				Array a = (Array)value ?? Array.CreateInstance(e, DefaultArrayLength);
				if (typeof(Object).IsAssignableFrom(e))
					for (int i = 0; i < a.Length; i++) if (!(a.GetValue(i) as Object)) a.SetValue(Make(owner, e, f.Name + i, queue), i);
				if (e == typeof(string)) for (int i = 0; i < a.Length; i++) if (a.GetValue(i) == null) a.SetValue("", i);
				if (SerializedClass(e)) for (int i = 0; i < a.Length; i++) if (a.GetValue(i) == null) a.SetValue(Activator.CreateInstance(e), i);
				f.SetValue(owner, a);
				return;
			}
			// An unset Object reference is filled by Make where Unity would leave it null. An
			// unset serializable class gets a new instance, as Unity gives it.
			if (typeof(Object).IsAssignableFrom(type) && !(value as Object)) f.SetValue(owner, Make(owner, type, f.Name, queue));
			else if (value == null && SerializedClass(type)) f.SetValue(owner, Activator.CreateInstance(type));
		}

		/// <summary>A plain class that Unity serializes in place (never null in a scene): [Serializable] ones, engine data such as Gradient, lists.</summary>
		static bool SerializedClass(Type t)
		{
			return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null
				&& (t.IsSerializable || IsEngineType(t) || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
		}

		static Object Make(MonoBehaviour owner, Type type, string name, Queue<MonoBehaviour> queue)
		{
			if (type == typeof(Object)) return null;
			if (typeof(MonoBehaviour).IsAssignableFrom(type) && !IsEngineType(type))
			{
				// A game script field takes the first live instance of that type anywhere. Only if
				// none exists is a new one made, on an inactive object named after the type. Unity
				// would leave the field unassigned.
				Object existing = GameObject.all.SelectMany(g => g.components).FirstOrDefault(c => c && type.IsInstanceOfType(c));
				if (existing) return existing;
				GameObject holder = new GameObject(type.Name) { active = false };
				MonoBehaviour made = (MonoBehaviour)holder.AddComponent(type);
				queue.Enqueue(made);
				return made;
			}
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				// Other component and GameObject fields get a new child of the owner named after
				// the field. Array slots add their index, so slot 0 of a field "targets" becomes
				// "targets0". Unity would leave the field empty.
				GameObject child = new GameObject(name);
				child.transform.SetParent(owner.transform, false);
				if (type == typeof(GameObject)) return child;
				if (type == typeof(Transform)) return child.transform;
				return child.AddComponent(type);
			}
			if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
			Object o = (Object)Activator.CreateInstance(type);
			o.name = name;
			return o;
		}
	}
}
