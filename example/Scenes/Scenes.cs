// The scenes that exist here, registered with the engine stand-in by index and name, as Unity's build settings list them.
using UnityEngine;

public static partial class Scenes
{
	// What each part of the main scene adds to the frame that Scene1 builds, after it, each in its own file (Scene1<Part>.cs).
	static partial void Scene1Needs();
	static partial void Scene1Kitchen();
	static partial void Scene1Bathroom();
	static partial void Scene1Bedroom();
	static partial void Scene1Gym();
	static partial void Scene1DressUp();
	static partial void Scene1Decor();
	static partial void Scene1Music();
	static partial void Scene1Coins();
	static partial void Scene1Settings();
	static partial void Scene1Photos();
	static partial void Scene1Ads();
	static partial void Scene1MiniGames();

	public static void Register()
	{
		Engine.sceneBuilders.Clear();
		Engine.sceneIndexes.Clear();
		Engine.RegisterScene(0, "0.Intro", Scene0);
		Engine.RegisterScene(1, "1.Glavna", () => { Scene1(); Scene1Needs(); Scene1Kitchen(); Scene1Bathroom(); Scene1Bedroom(); Scene1Gym(); Scene1DressUp(); Scene1Decor(); Scene1Music(); Scene1Coins(); Scene1Settings(); Scene1Photos(); Scene1Ads(); Scene1MiniGames(); Glavna.Povezi(); });
		Engine.RegisterScene(10, "Tutorijal", Scene10);
		// The mini games take the number in their name as index, but Tap the Color: 10 is the tutorial's.
		string[] empty = { "2.Smash", "4.IksOks", "5.Spikes", "6.Snake", "8.Jump", "9.PandaMajmuni" };
		foreach (string name in empty) Engine.RegisterScene(int.Parse(name.Substring(0, 1)), name, null);
		Engine.RegisterScene((int)ScenePrefabs.ScenaFlappy, "3.Flappy", SceneFlappy);
		Engine.RegisterScene(7, "7.WatchOut", SceneWatchOut);
		Engine.RegisterScene(11, "10.TapTheColor", SceneTapTheColor);
	}
}
