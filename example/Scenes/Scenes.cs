// The scenes that exist here, registered with the engine stand-in by index and name, as Unity's build settings list them.
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.sceneBuilders.Clear();
		Engine.sceneIndexes.Clear();
		Engine.RegisterScene(0, "0.Intro", Scene0);
		Engine.RegisterScene(1, "1.Glavna", Scene1);
		Engine.RegisterScene(10, "Tutorijal", Scene10);
		// The mini games take the number in their name as index, but Tap the Color: 10 is the tutorial's.
		string[] empty = { "2.Smash", "4.IksOks", "5.Spikes", "6.Snake", "8.Jump", "9.PandaMajmuni" };
		foreach (string name in empty) Engine.RegisterScene(int.Parse(name.Substring(0, 1)), name, null);
		Engine.RegisterScene((int)ScenePrefabs.ScenaFlappy, "3.Flappy", SceneFlappy);
		Engine.RegisterScene(7, "7.WatchOut", SceneWatchOut);
		Engine.RegisterScene(11, "10.TapTheColor", SceneTapTheColor);
	}
}
