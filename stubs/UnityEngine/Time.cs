// Stand-in for Unity's Time: one frame is 1/30 s of scaled time; timeScale honoured, unscaled clocks advance regardless.
namespace UnityEngine
{
	public static class Time
	{
		public const float frameRate = 30f;
		public static float timeScale = 1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get { return 1f / frameRate; } }
		/// <summary>
		/// realtimeSinceStartup counts simulated frames here, unlike Unity, which reads real
		/// wall-clock time.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float timeSinceLevelLoad { get { return time; } }
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			deltaTime = timeScale / frameRate;
			time += deltaTime;
			unscaledTime += 1f / frameRate;
			frameCount++;
		}
		internal static void Reset() { time = 0f; unscaledTime = 0f; deltaTime = 0f; frameCount = 0; timeScale = 1f; }
	}
}
