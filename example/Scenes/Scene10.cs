// Scene 10: the tutorial, built around KontrolaProtokaKrozEkraneTut.
using UnityEngine;

public static partial class Scenes
{
	static void Scene10()
	{
		Build.Camera("HudCamera", true);
		Build.Camera("Main Camera", false);
	}
}
