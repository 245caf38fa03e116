// Scene 1's rooms, by the index KontrolaProtokaKrozEkrane gives them: a 3D half (under Sobe3D, seen by the main camera) and a HUD half with the room's script, one small function each.
using System;
using System.Linq;
using UnityEngine;

static partial class Glavna
{
	/// <summary>
	/// Four tables run in parallel, each indexed by room: names, scripts, own buttons and setup
	/// function. Sobe walks all of them up to sobe2D.Length, so each needs that many entries. Room
	/// 12 gets no script and no buttons, and room 10 gets two scripts.
	/// </summary>
	static readonly string[] imenaSoba = { "Dnevna", "Kuhinja", "Kupatilo", "Spavaca", "DecorDnevna", "DecorKuhinja", "DecorKupatilo", "DecorSpavaca", "DressUp", "SlushanjeMuzike", "SviranjeKlavira", "PapirKamenMakaze", "SlikanjeKamerom", "PranjeZuba", "Teretana" };
	static readonly Type[][] skripteSoba =
	{
		new[] { typeof(DnevnaSoba) }, new[] { typeof(KuhinjaSoba) }, new[] { typeof(KupatiloSoba) }, new[] { typeof(SpavacaSoba) },
		new[] { typeof(DecorDnevnaSoba) }, new[] { typeof(DecorKuhinjaSoba) }, new[] { typeof(DecorKupatiloSoba) }, new[] { typeof(DecorSpavacaSoba) },
		new[] { typeof(DressUpSoba) }, new[] { typeof(SlushanjeMuzikeSoba) }, new[] { typeof(SviranjeSoba), typeof(SviranjeKlaviraSoba) },
		new[] { typeof(PapirKamenMakazeSoba) }, new Type[0], new[] { typeof(PranjeZubaSoba) }, new[] { typeof(TeretanaSoba) }
	};
	/// <summary>Each room's own buttons (the shared ones are in ZajednickoZaSobe), by the names its script compares hits with.</summary>
	static readonly string[][] dugmadSoba =
	{
		new[] { "DecorDugme", "DressUpDugme", "KlavirDugme", "SlusanjeMuzDugme", "TeretanaDugme" }, new[] { "DecorDugme", "DressUpDugme", "PotionsDugme", "StrelicaLevoDugme", "StrelicaDesnoDugme" },
		new[] { "DecorDugme", "DressUpDugme" }, new[] { "DecorDugme", "DressUpDugme", "PotionsDugme" },
		new[] { "CloseDuggme" }, new[] { "CloseDuggme" }, new[] { "CloseDuggme" }, new[] { "CloseDuggme" }, new[] { "CloseDuggme" },
		new[] { "BackDugme", "PlaylistDugme", "PreviousDugme", "NextDugme", "StopDugme", "PlayDugme", "MuteDugme" }, new[] { "CloseSviranjeDuggme" },
		new[] { "ClosePKMDugme", "PapirDugme", "KamenDugme", "MakazeDugme", "TutorialPKMDugme" }, new string[0], new[] { "CloseDugme" }, new[] { "BackDugme", "VezbanjeDugme", "TegoviDugme" }
	};
	/// <summary>
	/// A null entry means the room needs nothing beyond its scripts and buttons.
	/// </summary>
	static readonly Action<GameObject, GameObject>[] podesiSobu = { Dnevna, Kuhinja, Kupatilo, Spavaca, null, null, null, null, null, Muzika, null, null, null, null, null };

	static void Sobe()
	{
		GameObject koren3D = Build.Obj("Sobe3D");
		// The living room's extra animations are kept under the 3D root and shared through
		// deljeno.
		deljeno["dodatneAnimacijeDnevnaSoba"] = Build.Obj("DodatneAnimacijeDnevnaSoba", koren3D);
		for (int i = 0; i < sobe2D.Length; i++)
		{
			// For i = 1, the halves are named "1SobaKuhinja3d" and "1SobaKuhinja2d". Other code
			// looks rooms up by these names, as Scene1Gym does with "14SobaTeretana2d". Both
			// halves start hidden.
			sobe3D[i] = Build.Obj(i + "Soba" + imenaSoba[i] + "3d", koren3D, false);
			// Only room 0 breaks the naming pattern for its HUD half.
			sobe2D[i] = Build.Obj(i == 0 ? "0.DnevnaSoba2D" : i + "Soba" + imenaSoba[i] + "2d", hudKoren, false, skripteSoba[i]);
			foreach (string dugme in dugmadSoba[i]) Build.Button(dugme, sobe2D[i]);
			// The buttons must exist before setup runs, because the setup functions look them up
			// by name (DecorDugme, PotionsDugme, PlayDugme).
			podesiSobu[i]?.Invoke(sobe2D[i], sobe3D[i]);
		}
		// GameObject.Find only returns active objects, so both screen controllers must already
		// exist and be active at this point.
		KontrolaEkrana3D ekrani3D = GameObject.Find("KontrolaEkrana3D").GetComponent<KontrolaEkrana3D>();
		ekrani3D.sobe3D = sobe3D;
		ekrani3D.sve3D = sve3D;
		GameObject.Find("KontrolaEkranaHUD").GetComponent<KontrolaEkranaHUD>().sobe2D = sobe2D;
		string[] poljaSoba = { "dnevnaSoba", "kuhinjaSoba", "kupatiloSoba", "spavacaSoba", "DnevnaSobaDecor", "KuhinjaSobaDecor", "KupatiloSobaDecor", "SpavacaSobaDecor", "DressUpSoba" };
		// Indexes 0 to 8 are shared under the names in poljaSoba, by position. For example, index
		// 4 is stored as "DnevnaSobaDecor".
		for (int i = 0; i < poljaSoba.Length; i++) deljeno[poljaSoba[i]] = sobe2D[i];
		deljeno["SpavacaSobaObjekat"] = sobe2D[3];
		// The tooth-brushing room is stored under two spellings of its key.
		deljeno["pranjeZubSoba"] = deljeno["PranjeZubaSoba"] = sobe2D[13];
		deljeno["teretanaSoba"] = sobe2D[14];
	}

	/// <summary>What rooms 0 to 3 have alike: their own decor and dress-up buttons with the new-items badges, and the highlight on their room button.</summary>
	static void GlavnaSoba(MonoBehaviour soba, int indeks)
	{
		// The fields are found by name through reflection, so each room script needs public fields
		// with exactly these names. A missing field makes GetField return null, and SetValue then
		// throws. Both buttons come from dugmadSoba, which gives all four main rooms DecorDugme
		// and DressUpDugme.
		soba.GetType().GetField("notifDecor").SetValue(soba, Znacka("NotifDecor", soba.transform.Find("DecorDugme").gameObject));
		soba.GetType().GetField("notifDresUp").SetValue(soba, Znacka("NotifDressUp", soba.transform.Find("DressUpDugme").gameObject));
		// The room button at the same index must have an AktivnoDugme child.
		soba.GetType().GetField("AktivnoDugmeZaSobu").SetValue(soba, dugmiciSoba[indeks].transform.Find("AktivnoDugme").gameObject);
	}

	/// <summary>A new-items badge: child 1 holds the count.</summary>
	static GameObject Znacka(string ime, GameObject roditelj)
	{
		GameObject z = Build.Obj(ime, roditelj, false);
		// The background is created first, which makes the count child 1.
		Build.Obj("Pozadina", z);
		Build.Comp<TextMesh>("Broj", z);
		return z;
	}

	/// <summary>The living room: the piano, music and gym buttons, the video chest, the stroking heart, the consoles (3D, tapped on the main camera).</summary>
	static void Dnevna(GameObject soba, GameObject soba3D)
	{
		DnevnaSoba d = soba.GetComponent<DnevnaSoba>();
		GlavnaSoba(d, 0);
		// The chest button starts hidden, while its first state is shown and its second is not.
		d.kovceg = Build.Button("KovcegCeoDugme", soba, false);
		d.kovceg1 = Build.Obj("Kovceg1", d.kovceg);
		d.kovceg2 = Build.Obj("Kovceg2", d.kovceg, false);
		d.srce = Build.Obj("Srce", soba, false, typeof(Animation));
		Build.Obj("SrceSlika", d.srce, true, typeof(SpriteRenderer));
		d.srcePartikle = Build.Obj("SrcePartikle", soba, false);
		// Seven icons are placed on the shared mini-games button.
		d.ikoniceMiniGamesDugme = Build.Children(zajednicko.transform.Find("MiniGamesDugme").gameObject, "IkonicaGames", 7, false);
		// These are world positions: the games console at x = -2 and the exercise console at x =
		// 2, both at y = -2 and z = 1.
		foreach (string ime in new[] { "KonzoleGames", "KonzolaVezbanje" }) Build.Obj(ime, soba3D, true, typeof(BoxCollider)).transform.position = new Vector3(ime == "KonzoleGames" ? -2f : 2f, -2f, 1f);
	}

	static void Kuhinja(GameObject soba, GameObject soba3D)
	{
		KuhinjaSoba k = soba.GetComponent<KuhinjaSoba>();
		GlavnaSoba(k, 1);
		k.friziderDugme = soba.transform.Find("PotionsDugme").gameObject;
	}

	/// <summary>The music room: five songs, their titles (tapped to play), play and stop.</summary>
	static void Muzika(GameObject soba, GameObject soba3D)
	{
		SlushanjeMuzikeSoba m = soba.GetComponent<SlushanjeMuzikeSoba>();
		// Five title objects are created, each one a tappable collider with an animator and a
		// text.
		m.imenaPesama = Enumerable.Range(0, 5).Select(i => Build.Obj("PesmaDugme" + i, soba, true, typeof(BoxCollider), typeof(Animator), typeof(TextMesh))).ToArray();
		m.pesmeAudio = Enumerable.Range(0, 5).Select(i => Build.Comp<AudioSource>("Pesma" + i, soba)).ToArray();
		// Each clip is 60000 mono samples at 1000 Hz, which makes 60 seconds.
		foreach (AudioSource a in m.pesmeAudio) a.clip = AudioClip.Create(a.name, 60000, 1, 1000, false);
		m.ikonicePlay = Build.Children(soba, "IkonicaPlay", 5, false);
		m.ikoniceStop = Build.Children(soba, "IkonicaStop", 5, false);
		// Play, stop and mute were all made from dugmadSoba[9] just before this call.
		m.playDugme = soba.transform.Find("PlayDugme").gameObject;
		m.stopDugme = soba.transform.Find("StopDugme").gameObject;
		m.soundOfIco = Build.Obj("SoundOffIkonica", soba.transform.Find("MuteDugme").gameObject, false);
	}

	static void Kupatilo(GameObject soba, GameObject soba3D)
	{
		// The index must match this room's position in dugmiciSoba.
		GlavnaSoba(soba.GetComponent<KupatiloSoba>(), 2);
	}

	static void Spavaca(GameObject soba, GameObject soba3D)
	{
		GlavnaSoba(soba.GetComponent<SpavacaSoba>(), 3);
	}
}
