// Stand-in for Unity's Debug: log lines go to standard output (and to Debug.logged, for a host or test to read).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static event Action<string> logged;
		static void Write(string line) { Console.WriteLine(line); logged?.Invoke(line); }
		public static void Log(object message) { Write(message?.ToString() ?? "Null"); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		public static void LogError(object message) { Write("Error: " + message); }
		public static void LogException(Exception e) { Write("Exception: " + e); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
