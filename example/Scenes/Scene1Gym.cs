// Scene 1's gym (TeretanaSoba on 14SobaTeretana2d): the exercise button and its bar, the open and closed boards with their timers and clock hands, the weights and balls, the coin, and the hints before and after exercising.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void Scene1Gym()
	{
		GameObject soba = Host.Named("14SobaTeretana2d"), soba3D = Host.Named("14SobaTeretana3d");
		TeretanaSoba t = soba.GetComponent<TeretanaSoba>();
		if (!t.vezbanjeDugme) t.vezbanjeDugme = soba.transform.Find("VezbanjeDugme")?.gameObject ?? Build.Button("VezbanjeDugme", soba);
		if (!t.otvorenaTeretanaGafika)
		{
			// The open board: the session's seconds, the clock hand and the bar that the taps fill; the closed board: the rest's countdown.
			t.otvorenaTeretanaGafika = Build.Obj("OtvorenaTeretana", soba);
			t.tajmerOtvorenaTXT = Build.Comp<TextMesh>("TajmerOtvorena", t.otvorenaTeretanaGafika);
			t.KazaljkaOtvorena = Build.Obj("KazaljkaOtvorena", t.otvorenaTeretanaGafika, true, typeof(Animation));
			t.sliderVezbanje = Build.Obj("SliderVezbanje", t.otvorenaTeretanaGafika).transform;
			t.zatvorenaTeretanaGrafika = Build.Obj("ZatvorenaTeretana", soba, false);
			t.tajmerZatvorenaTXT = Build.Comp<TextMesh>("TajmerZatvorena", t.zatvorenaTeretanaGrafika);
			t.KazaljkaZatvorena = Build.Obj("KazaljkaZatvorena", t.zatvorenaTeretanaGrafika, true, typeof(Animation));
		}
		if (t.tegovi == null) t.tegovi = Build.Children(soba3D, "Teg", 2, false);
		if (t.loptice == null) t.loptice = Build.Children(soba3D, "Loptica", 2, false);
		if (!t.novcic) Build.Obj("NovcicSlika", t.novcic = Build.Obj("Novcic", soba, false));
		// A prefab: its copies stay hidden, as the stars have nothing to show here.
		if (!t.ZvezdiceNovcic) t.ZvezdiceNovcic = Build.Obj("ZvezdiceNovcic", null, false);
		if (!t.RukaCloseDugme) t.RukaCloseDugme = Build.Obj("RukaCloseDugme", soba, false);
		GameObject pre = Host.Named("20PreVezbanjaDijalog"), posle = Host.Named("19PosleVezbanjaDijalog");
		PreVezbanjaDijalog p = pre.GetComponent<PreVezbanjaDijalog>();
		if (p.tekstovi == null) p.tekstovi = Build.Children(pre, "Tekst", 2);
		if (!p.closeDugme) { p.closeDugme = Build.Button("xDugmePreVezbanja", pre, false); Build.Button("OKDugme", pre); }
		if (!posle.transform.Find("xDugmePosleVezbanja")) { Build.Button("xDugmePosleVezbanja", posle); Build.Button("PlayGamesDugme", posle); }
	}
}
