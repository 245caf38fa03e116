// Scene 1's ads: the bedroom's native ad bubble carries NativeBubble, filled from the loaded native ad.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void Scene1Ads()
	{
		GameObject bubble = Engine.All<GameObject>().FirstOrDefault(g => g.name == "Bubble0" && g.transform.parent.name == "BubbleSpavaca");
		NativeBubble ad = bubble.AddComponent<NativeBubble>();
		ad.installDugme = bubble.transform.Find("NativeAdlDugme").gameObject;
		ad.adChoiceDugme = Build.Button("AdChoiceDugme", bubble);
		ad.ikonica = Build.Comp<UnityEngine.UI.RawImage>("Ikonica", bubble);
	}
}
