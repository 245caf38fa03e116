// Stand-in for Unity's Input: the host sets the pointer (position, held, down/up this frame), touches, keys down/up this frame, and which object lies under each screen point.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only these keys exist here, numbered 0 to 8; Unity's KeyCode has many more, with values such
	/// as 27 for Escape, so casts between ints and keys differ.
	/// </summary>
	public enum KeyCode { None, Escape, Space, Return, A, I, P, Z, Mouse0 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public static class Input
	{
		static bool held, down, up;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>();
		/// <summary>The objects under the screen points that the host pointed at (the pointer and each touch).</summary>
		internal static readonly List<KeyValuePair<Vector2, GameObject>> targets = new List<KeyValuePair<Vector2, GameObject>>();
		public static readonly List<Touch> touchList = new List<Touch>();
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled = true;
		public static Vector3 acceleration;

		/// <summary>
		/// Only button 0 exists here, and other buttons always read false, unlike Unity, which also
		/// tracks the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static Touch[] touches { get { return touchList.ToArray(); } }

		// ---------- the host's side ----------
		/// <summary>Puts the pointer at a screen point over an object (null: over nothing); another finger keeps the points already held.</summary>
		public static void PointAt(Vector3 screenPoint, GameObject target, bool anotherFinger = false)
		{
			if (!anotherFinger) { mousePosition = screenPoint; targets.Clear(); }
			targets.Add(new KeyValuePair<Vector2, GameObject>(screenPoint, target));
		}
		public static void Press() { held = true; down = true; }
		public static void Release() { held = false; up = true; }
		public static void Key(KeyCode key, bool pressed) { if (pressed) { keysDown.Add(key); keysHeld.Add(key); } else { keysUp.Add(key); keysHeld.Remove(key); } }
		internal static GameObject TargetAt(Vector2 screenPoint)
		{
			for (int i = targets.Count - 1; i >= 0; i--)
				if (Vector2.Distance(targets[i].Key, screenPoint) < 0.5f) return targets[i].Value;
			return null;
		}
		internal static void EndFrame()
		{
			down = up = false;
			keysDown.Clear(); keysUp.Clear();
			for (int i = touchList.Count - 1; i >= 0; i--)
			{
				Touch t = touchList[i];
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) touchList.RemoveAt(i);
				else { t.phase = TouchPhase.Stationary; touchList[i] = t; }
			}
		}
		internal static void Reset() { held = down = up = false; keysDown.Clear(); keysUp.Clear(); keysHeld.Clear(); targets.Clear(); touchList.Clear(); mousePosition = Vector3.zero; }
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft, AutoRotation }
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		/// <summary>
		/// These are fixed values that the host may set, whereas Unity reads width, height and dpi
		/// from the display as read-only values.
		/// </summary>
		public static int width = 720;
		public static int height = 1280;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static int sleepTimeout;
		public static float dpi = 320f;
	}
}
