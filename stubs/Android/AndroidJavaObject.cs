// Stand-in for Unity's AndroidJavaObject and AndroidJavaClass: there is no Java here; the activity behind them logs each call with its arguments (and keeps it in AndroidJavaObject.calls) and does nothing else.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		/// <summary>Every call sent to the native side, in order, for a host or test to read.</summary>
		public static readonly List<(string target, string method, object[] args)> calls = new List<(string, string, object[])>();
		readonly string name;

		protected AndroidJavaObject(string name) { this.name = name; }

		public void Call(string methodName, params object[] args)
		{
			args = args ?? new object[0];
			calls.Add((name, methodName, args));
			Debug.Log("Android: " + name + "." + methodName + "(" + string.Join(", ", args.Select(a => a is string ? "\"" + a + "\"" : a ?? "null")) + ")");
		}

		/// <summary>Static fields here are objects named after the field (currentActivity).</summary>
		public FieldType GetStatic<FieldType>(string fieldName) { return (FieldType)(object)new AndroidJavaObject(fieldName); }

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
