// Scene 1: the main game, built around KontrolaProtokaKrozEkrane.
using UnityEngine;

public static partial class Scenes
{
	static void Scene1()
	{
		Build.Camera("HudCamera", true);
		Build.Camera("Main Camera", false);
	}
}
