// Stand-in for Unity's Application: scene loading through Engine, the data folder (GAME_DATA, else ./GameData), Quit, URL and screenshot calls that log.
using System;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, platform is a settable field starting at Android, and Quit saves PlayerPrefs
	/// and raises quitting but does not itself stop the process.
	/// </summary>
	public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor, LinuxPlayer }
	public enum SystemLanguage { English, Unknown }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool isEditor = false;
		public static bool isPlaying = true;
		public static int targetFrameRate = -1;
		public static bool runInBackground;
		public static string version = "1.0";
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static event Action quitting;

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA");
				path = Path.GetFullPath(string.IsNullOrEmpty(path) ? "GameData" : path);
				Directory.CreateDirectory(path);
				return path;
			}
		}
		public static string dataPath { get { return AppContext.BaseDirectory; } }

		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static string loadedLevelName { get { return Engine.loadedLevelName; } }
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.RequestLoad(index); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(name); }

		public static void Quit() { Debug.Log("Application.Quit"); PlayerPrefs.Save(); quitting?.Invoke(); }
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
		/// <summary>
		/// Unlike Unity, superSize is ignored and no rendered frame is captured.
		/// </summary>
		public static void CaptureScreenshot(string fileName, int superSize = 1)
		{
			Texture2D shot = new Texture2D(Screen.width, Screen.height);
			// On a phone the name is taken under the data folder, a leading slash too.
			string path = Path.Combine(persistentDataPath, fileName.TrimStart('/'));
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, shot.EncodeToPNG());
		}
	}
}
