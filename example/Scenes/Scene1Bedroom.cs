// Scene 1's bedroom (SpavacaSoba on 3SobaSpavaca2d): the lamp, the energy potion button, the sleeping stars, the shadows the light casts, the lamp hint and the ad and cross-promo bubbles.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void Scene1Bedroom()
	{
		GameObject soba = Host.Named("3SobaSpavaca2d"), soba3D = Host.Named("3SobaSpavaca3d");
		SpavacaSoba s = soba.GetComponent<SpavacaSoba>();
		// The frame's child of that name, or one made here when the frame has none.
		GameObject Dete(GameObject roditelj, string ime, Func<GameObject> make) { Transform t = roditelj.transform.Find(ime); return t ? t.gameObject : make(); }
		GameObject lampa = Dete(soba, "LampaCol", () => Build.Button("LampaCol", soba));
		if (s.lampeAnim == null) s.lampeAnim = Build.Children(lampa, "LampaAnim", 2, false);
		GameObject potion = Dete(soba, "PotionsDugme", () => Build.Button("PotionsDugme", soba));
		if (!s.potionDugmeText) s.potionDugmeText = Build.Comp<TextMesh>("BrojPotiona", potion);
		if (!s.zvezdiceSpavanje) s.zvezdiceSpavanje = Build.Obj("ZvezdiceSpavanje", soba3D, false);
		if (s.UgasitiSenkeKadaSpava == null) s.UgasitiSenkeKadaSpava = new[] { Build.Obj("SenkeLampe", soba3D) };
		if (s.bubles == null)
		{
			// The native ad bubble and the four cross-promo bubbles, each with the buttons the room compares hit names with.
			s.bubles = Build.Children(Build.Obj("BubbleSpavaca", soba), "Bubble", 5, false);
			string[][] dugmad = { new[] { "NativeAdlDugme", "CloseNativeAd" }, new[] { "OscarDugme" }, new[] { "MashaDugme" }, new[] { "EmmaDugme" }, new[] { "LadyDogDugme" } };
			for (int i = 0; i < 5; i++) foreach (string ime in dugmad[i]) Build.Button(ime, s.bubles[i]);
		}
	}
}
