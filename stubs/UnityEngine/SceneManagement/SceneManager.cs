// Stand-in for Unity's SceneManagement: SceneManager loads scenes through Engine by index or name.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		/// <summary>
		/// Reads the level loaded now; a Unity Scene keeps naming its own scene.
		/// </summary>
		public int buildIndex { get { return Engine.loadedLevel; } }
		public string name { get { return Engine.loadedLevelName; } }
	}

	public static class SceneManager
	{
		public static void LoadScene(int index) { Engine.RequestLoad(index); }
		public static void LoadScene(string name) { Engine.RequestLoad(name); }
		public static AsyncOperation LoadSceneAsync(int index) { return Engine.RequestLoad(index); }
		public static AsyncOperation LoadSceneAsync(string name) { return Engine.RequestLoad(name); }
		public static Scene GetActiveScene() { return new Scene(); }
	}
}
