// The mini games whose scripts are in src/: Flappy, Watch Out, Tap the Color.
using UnityEngine;

public static partial class Scenes
{
	static void SceneFlappy()
	{
		Build.Camera("HudCamera", true);
		Build.Camera("Main Camera", false);
	}

	static void SceneWatchOut()
	{
		Build.Camera("HudCamera", true);
		Build.Camera("Main Camera", false);
	}

	static void SceneTapTheColor()
	{
		Build.Camera("HudCamera", true);
		Build.Camera("Main Camera", false);
	}
}
