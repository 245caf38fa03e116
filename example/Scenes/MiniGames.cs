// The mini games whose scripts are in src/: Flappy, Watch Out, Tap the Color. Their pause menu and end screen raycast through the main camera, so those sit on layer 0.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static TextMesh MiniText(string name, GameObject parent)
	{
		// Build.Obj gives the text its parent's layer, so which camera shows it follows the
		// parent.
		return Build.Obj(name, parent, true, typeof(TextMesh), typeof(MeshRenderer)).GetComponent<TextMesh>();
	}

	static TextMesh[] MiniTexts(GameObject parent, int count)
	{
		TextMesh[] all = new TextMesh[count];
		// Names run Tekst0 to Tekst(count-1), in the order of the returned array.
		for (int i = 0; i < count; i++) all[i] = MiniText("Tekst" + i, parent);
		return all;
	}

	/// <summary>The loader that quitting turns on: it loads the main scene.</summary>
	static GameObject MiniLoader()
	{
		// With no parent, the loader and its five hidden Logo children stay on layer 0.
		Loader loader = Build.Comp<Loader>("Loader", null, false);
		loader.logoi = Build.Children(loader.gameObject, "Logo", 5, false);
		return loader.gameObject;
	}

	/// <summary>
	/// Shared by every screen that MiniMusic equips. When it is null or destroyed, the next call
	/// makes a new one.
	/// </summary>
	static AudioSource muzika;
	/// <summary>The game's background music, playing from the start; the pause menu and the end screen hold it while they show.</summary>
	static KontrolaPozadinskogZvuka MiniMusic(GameObject screen)
	{
		if (!muzika)
		{
			muzika = Build.Comp<AudioSource>("PozadinskaMuzika");
			// 44100 * 60 samples at 44100 Hz on one channel make a 60-second clip, which loops.
			muzika.clip = AudioClip.Create("Muzika", 44100 * 60, 1, 44100, false);
			muzika.loop = true;
			muzika.Play();
		}
		// Each screen gets its own KontrolaPozadinskogZvuka, and all of them point at the one
		// shared source.
		KontrolaPozadinskogZvuka k = screen.AddComponent<KontrolaPozadinskogZvuka>();
		k.pozadinskaMuz = muzika;
		return k;
	}

	static PauseScript MiniPause(GameObject hud, GameObject loader, string resume)
	{
		// The menu has no parent, so it is on layer 0. PauzaSve is active, and the inactive
		// PauzaHowTo holds its own ResumeDugme1. When resume is also "ResumeDugme1", as in Tap the
		// Color, two objects share that name.
		PauseScript pause = Build.Comp<PauseScript>("PauzaMeni", null, false);
		MiniMusic(pause.gameObject);
		pause.HUD = hud;
		pause.loader = loader;
		pause.sveMaster = Build.Obj("PauzaSve", pause.gameObject);
		pause.sveMasterTut = Build.Obj("PauzaHowTo", pause.gameObject, false);
		Build.Button("ResumeDugme1", pause.sveMasterTut);
		foreach (string b in new[] { resume, "RestartDugme", "ExitDugme", "HowToDugme" }) Build.Button(b, pause.sveMaster);
		return pause;
	}

	static KrajIgrice MiniEnd(GPlaySkripta.leaderboards game, GameObject loader)
	{
		KrajIgrice end = Build.Comp<KrajIgrice>("KrajEkran", null, false);
		MiniMusic(end.gameObject);
		// The enum gives both the number and the name. For example, leaderboards.Flappy sets
		// KojaIgrica to its int value and reklameParametar to "Flappy".
		end.KojaIgrica = (int)game;
		end.reklameParametar = game.ToString();
		end.loader = loader;
		foreach (string b in new[] { "LeaderboardDugme", "RestartDugme", "QuitDugme" }) Build.Button(b, end.gameObject);
		return end;
	}

	static void SceneFlappy()
	{
		Camera hud = Build.Camera("HudCamera", true);
		Camera cam = Build.Camera("Main Camera", false);
		GameObject loader = MiniLoader();
		Kontrola k = Build.Comp<Kontrola>("Kontrola");
		k.Pozadina = Build.Comp<Animator>("Pozadina");
		menjanjePozadineKamere boja = cam.gameObject.AddComponent<menjanjePozadineKamere>();
		boja.boja = new Color[25];
		boja.kamera = cam;
		boja.pozadina = k.Pozadina.gameObject.AddComponent<SpriteRenderer>();
		k.Ptica = Build.Obj("Ptica", null, true, typeof(Rigidbody), typeof(BoxCollider));
		k.Ptica.transform.position = new Vector3(0f, 1.5f, 0f);
		// The bird's Rigidbody is kinematic from the start, at height 1.5.
		k.Ptica.GetComponent<Rigidbody>().isKinematic = true;
		k.MajmunCol = k.Ptica.GetComponent<Collider>();
		k.MajmunSlika = Build.Obj("MajmunSlika", k.Ptica, true, typeof(KriviSe));
		// Ten posts, each an obstacle with a score trigger in its gap and a candy there.
		menjanjePozadinePrepreka prepreke = Build.Comp<menjanjePozadinePrepreka>("Bandere");
		prepreke.boja = new Color[25];
		k.Bandere = prepreke.SvePrepreke = Build.Children(prepreke.gameObject, "Bandera", 10);
		k.Bombone = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject b = k.Bandere[i];
			b.AddComponent<Impact>(); b.AddComponent<BoxCollider>(); b.AddComponent<MeshRenderer>();
			// The posts stand 3.5 apart from x = 5: 5, 8.5, and on to 36.5 for i = 9. Each post's
			// score trigger Prolaz is its child, and the candy under the trigger is both
			// CollTrigger.Dete and k.Bombone[i].
			b.transform.position = new Vector3(5f + 3.5f * i, 0f, 0f);
			CollTrigger prolaz = Build.Comp<CollTrigger>("Prolaz" + i, b);
			prolaz.Dete = k.Bombone[i] = Build.Obj("Bombona" + i, prolaz.gameObject);
		}
		Build.Comp<Impact>("Pod").transform.position = new Vector3(0f, -5f, 0f);
		k.HUD = Build.Obj("HUD");
		k.Broj = MiniText("Broj", k.HUD);
		k.Broj2 = MiniText("Broj2", k.HUD);
		// The HUD root has no parent, so the pause button is on layer 0 and a tap on it is placed
		// through the main camera.
		Build.Button("PauzaDugme", k.HUD).transform.position = new Vector3(2f, 4.3f, 0f);
		k.Objashnjenje = Build.Obj("Objashnjenje");
		// Build.Obj copies the parent's layer, so the columns, the revive screen and its Yes and
		// No buttons are on the HUD layer. Taps on them go through the HUD camera.
		GameObject hudRoot = Build.Hud("HudFlappy");
		SrediKolone kolone = Build.Comp<SrediKolone>("Kolone", hudRoot);
		kolone.HUDCamera = hud;
		ReviveEkranFlappy revive = Build.Comp<ReviveEkranFlappy>("ReviveEkran", hudRoot, false);
		revive.HudCamera = hud;
		revive.kontrola = k;
		k.revievEkran = revive.gameObject;
		Build.Button("YesDugme", revive.gameObject);
		Build.Button("NoDugme", revive.gameObject);
		k.KrajEkran = MiniEnd(GPlaySkripta.leaderboards.Flappy, loader).gameObject;
		k.ScoreText = MiniText("ScoreText", k.KrajEkran);
		k.HighScoreText = MiniText("HighScoreText", k.KrajEkran);
		k.coinsWon = MiniText("CoinsWon", k.KrajEkran);
		PauseScript pauza = MiniPause(k.HUD, loader, "ResumeDugme");
		k.PauzaMeni = pauza.gameObject;
		// The game's ten labels, in the saved language: the how-to, the pause menu's and the end screen's buttons, the revive question's.
		Transform[] natpisi = new[] { k.Objashnjenje.transform }.Concat(pauza.sveMaster.transform.Cast<Transform>())
			.Concat(k.KrajEkran.transform.Cast<Transform>().Where(t => t.name.EndsWith("Dugme"))).Concat(revive.transform.Cast<Transform>()).ToArray();
		// Select's index numbers the labels: Tekst0 is the how-to, Tekst1 to Tekst4 are the pause
		// buttons, Tekst5 to Tekst7 are the end screen's Leaderboard, Restart and Quit, and Tekst8
		// and Tekst9 are Yes and No.
		Build.Comp<XMLMini>("XMLMini").Tekstovi = natpisi.Select((t, i) => MiniText("Tekst" + i, t.gameObject)).ToArray();
	}

	static void SceneWatchOut()
	{
		// Unlike Flappy, the HUD camera is not handed to any script here.
		Build.Camera("HudCamera", true);
		Camera cam = Build.Camera("Main Camera", false);
		GameObject loader = MiniLoader();
		// The game starts when the how-to's last step turns it on.
		KontrolaWatchOut k = Build.Comp<KontrolaWatchOut>("Kontrola", null, false);
		// The two halves of the background: a tap on the left one jumps the left figure.
		k.Belo = Build.Comp<SpriteRenderer>("Belo");
		// The halves sit 1.4 either side of the centre, at x = -1.4 and +1.4.
		k.Belo.transform.position = new Vector3(-1.4f, 0f, 0f);
		k.Sivo = Build.Comp<SpriteRenderer>("Sivo");
		k.Sivo.transform.position = new Vector3(1.4f, 0f, 0f);
		k.Boje = new Color[25];
		k.Levo = Build.Obj("Levo").transform;
		// In Unity the right group's holder is mirrored; here it stands 20 to the right, so the code's local -10 puts it at +10.
		GameObject desnoStrana = Build.Obj("DesnoStrana");
		desnoStrana.transform.position = new Vector3(20f, 0f, 0f);
		k.Desno = Build.Obj("Desno", desnoStrana).transform;
		string[] imena = { "LevoVeliki", "LevoMali", "DesnoVeliki", "DesnoMali" };
		k.Delovi = new GameObject[4];
		for (int i = 0; i < 4; i++)
			k.Delovi[i] = Build.Obj(imena[i], (i < 2 ? k.Levo : k.Desno).gameObject, true, typeof(Animation), typeof(BoxCollider), typeof(ZavrshioSkok));
		k.Levo1 = k.Delovi[0]; k.Levo2 = k.Delovi[1]; k.Desno1 = k.Delovi[2]; k.Desno2 = k.Delovi[3];
		// Only the small figures (indices 1 and 3) get a TriggerMali child.
		Build.Comp<TriggerMali>("TriggerLevoMali", k.Delovi[1]);
		Build.Comp<TriggerMali>("TriggerDesnoMali", k.Delovi[3]);
		Build.Obj("Efekat", Build.Comp<PustiEfekat>("PustiEfekat").gameObject, false);
		// The screen edges end a round when a figure reaches them.
		GameObject krajLevo = Build.Obj("KrajLevo", null, true, typeof(BoxCollider), typeof(SkriptaOpet));
		krajLevo.AddComponent<zalepiLevo>().GlavnaKamera = cam;
		GameObject krajDesno = Build.Obj("KrajDesno", null, true, typeof(BoxCollider), typeof(SkriptaOpet));
		krajDesno.AddComponent<zalepiDesno>().GlavnaKameran = cam;
		k.HUD = Build.Obj("HUD");
		k.Brojka = MiniText("Brojka", k.HUD);
		k.BrojkaCoins = MiniText("BrojkaCoins", k.HUD);
		Build.Button("PauzaDugme", k.HUD).transform.position = new Vector3(2f, 4.3f, 0f);
		// The coin starts hidden, with its image as a child.
		k.novcic = Build.Obj("Novcic", k.HUD, false);
		Build.Obj("NovcicSlika", k.novcic);
		k.zvezdice = Build.Obj("HolderZaZvezdiceWatchOut");
		k.zvezdice.transform.position = new Vector3(0f, -20f, 0f);
		k.KrajEkran = MiniEnd(GPlaySkripta.leaderboards.WatchOut, loader).gameObject;
		k.ScoreText = MiniText("ScoreText", k.KrajEkran);
		k.HighscoreText = MiniText("HighscoreText", k.KrajEkran);
		k.BrojkaCoinsFinal = MiniText("BrojkaCoinsFinal", k.KrajEkran);
		// The pause menu is given the HUD as its HUD field and shows ResumeDugme as its resume
		// button.
		k.PauzaEkran = MiniPause(k.HUD, loader, "ResumeDugme").gameObject;
		ObjasnjenjeWatch how = Build.Comp<ObjasnjenjeWatch>("ObjasnjenjeWatch");
		how.Sredina = Build.Obj("ObjasnjenjeSredina", how.gameObject);
		// Only the middle step starts active. Right, left and tap start hidden.
		how.Desno = Build.Obj("ObjasnjenjeDesno", how.gameObject, false);
		how.Levo = Build.Obj("ObjasnjenjeLevo", how.gameObject, false);
		how.Tap = Build.Obj("ObjasnjenjeTap", how.gameObject, false);
		how.Kontrola = k.gameObject;
		XMLWatchOut xml = Build.Comp<XMLWatchOut>("XmlWatchOut");
		xml.Tekstovi = MiniTexts(xml.gameObject, 8);
	}

	static void SceneTapTheColor()
	{
		Camera hud = Build.Camera("HudCamera", true);
		Build.Camera("Main Camera", false);
		GameObject loader = MiniLoader();
		GameObject ui = Build.Hud("TapTheColor");
		// The game screen: the first time the how-to shows before it.
		GameObject igra = Build.Obj("Igra", ui, false);
		PodesiNaPocetkuTapTheColor how = Build.Comp<PodesiNaPocetkuTapTheColor>("ObjasnjenjeTapTheColor", ui);
		how.glavniEkran = igra;
		TapTheColorKontroler t = Build.Comp<TapTheColorKontroler>("HolderTapTheColor", igra);
		t.HudCamera = hud;
		t.PaletaBoja = new Color32[] { new Color32(40, 90, 230, 255), new Color32(230, 50, 50, 255), new Color32(60, 200, 80, 255), new Color32(250, 210, 40, 255) };
		// PaletaBoja holds four colours; boje has room for two.
		t.boje = new Color32[2];
		// Three columns of four frogs; frog "ZabaN" is holder[N], column N / 4, row N % 4.
		t.holder = new Transform[12];
		// The columns sit at x = -1.62, 0 and 1.62, and the rows at y = 2.5, 0.8, -0.9 and -2.6.
		// For example, c = 2 and r = 1 give Zaba9 at (1.62, 0.8), in holder[9]. The frogs start
		// inactive, and each has a Telo with seven SpriteRenderer parts.
		for (int c = 0; c < 3; c++)
		{
			GameObject kolona = Build.Obj("Kolona" + c, t.gameObject);
			kolona.transform.localPosition = new Vector3(1.62f * (c - 1), 0f, 0f);
			for (int r = 0; r < 4; r++)
			{
				GameObject zaba = Build.Obj("Zaba" + (c * 4 + r), kolona, false, typeof(StanjeElementa), typeof(BoxCollider));
				zaba.transform.localPosition = new Vector3(0f, 2.5f - 1.7f * r, 0f);
				GameObject telo = Build.Obj("Telo", zaba, true, typeof(Animation));
				for (int s = 0; s < 7; s++) Build.Obj("Deo" + s, telo, true, typeof(SpriteRenderer));
				t.holder[c * 4 + r] = zaba.transform;
			}
		}
		t.scoreHudTXT = MiniText("ScoreHud", igra);
		t.coinHudTXT = MiniText("CoinHud", igra);
		t.timerText = MiniText("Timer", igra);
		t.timerSkale = Build.Obj("TimerSkala", igra).transform;
		Build.Button("PauzaDugme", igra).transform.position = new Vector3(2f, 4.3f, 0f);
		t.revievEkran = Build.Obj("ReviveEkran", ui, false);
		t.krajIgreEkran = MiniEnd(GPlaySkripta.leaderboards.TapTheColor, loader).gameObject;
		t.ukupnoTXT = MiniText("Ukupno", t.krajIgreEkran);
		t.scoreKrajTXT = MiniText("ScoreKraj", t.krajIgreEkran);
		t.highScoreKrajTXT = MiniText("HighScoreKraj", t.krajIgreEkran);
		// The game screen Igra is the pause menu's HUD, and ResumeDugme1 names its resume button,
		// the same name as the button in the how-to part.
		t.pauzaObjekat = MiniPause(igra, loader, "ResumeDugme1").gameObject;
		XMLTapTheColor xml = Build.Comp<XMLTapTheColor>("XmlTapTheColor", ui);
		xml.Tekstovi = MiniTexts(xml.gameObject, 6);
	}
}
