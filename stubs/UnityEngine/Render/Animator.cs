// Stand-in for Unity's Animator and legacy Animation: no curves are played; they keep parameters, the current state and how long a clip has run.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string stateName;
		internal float enteredAt;
		public bool IsName(string name) { return stateName != null && (name == stateName || name == "Base Layer." + stateName); }
		/// <summary>Grows 1 a second (of game time) since the state was entered.</summary>
		public float normalizedTime { get { return Time.time - enteredAt; } }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state;
		float enteredAt;
		public float speed = 1f;
		/// <summary>The current state and the parameters set, for the host's show.</summary>
		public string StateName { get { string line = state ?? "(entry)"; foreach (var p in parameters) line += " " + p.Key + "=" + p.Value; return line; } }

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }

		public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { state = stateName; enteredAt = Time.time - normalizedTime; }
		public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
		public void StartPlayback() { }
		public void StopPlayback() { }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { stateName = state, enteredAt = enteredAt }; }
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		internal bool playing;
		float baseTime, baseAt, rate = 1f;
		public string name;
		public AnimationClip clip;
		public float length { get { return clip.length; } }
		public float time { get { return playing ? baseTime + (Time.time - baseAt) * rate : baseTime; } set { baseTime = value; baseAt = Time.time; } }
		public float speed { get { return rate; } set { time = time; rate = value; } }
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>The clip's state; a clip the scene would hold is made on first use, 1 s long.</summary>
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name, clip = new AnimationClip { name = name } };
				return s;
			}
		}
		public AnimationClip GetClip(string name) { return this[name].clip; }
		/// <summary>Plays the clip from its start and stops the others, as Unity's default play mode does.</summary>
		public bool Play(string name)
		{
			foreach (AnimationState other in states.Values) Stop(other.name);
			AnimationState s = this[name];
			s.playing = true;
			s.time = 0f;
			return true;
		}
		public void Stop(string name) { AnimationState s = this[name]; s.playing = false; s.time = 0f; }
		/// <summary>True while the clip has run less than its length.</summary>
		public bool IsPlaying(string name) { return states.TryGetValue(name, out AnimationState s) && s.playing && s.time < s.length; }
	}
}
