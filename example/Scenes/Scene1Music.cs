// Scene 1's piano, music room and rock-paper-scissors: the keys with their notes and lights, the five songs with their playlist, the three choices and both sides' icons, each room's own coin counter and paying coin.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void Scene1Music()
	{
		// Piano: keys Nota1..Nota8 on HolderPiano, each with its note and its lit and unlit sprite.
		SviranjeSoba klavir = Engine.All<SviranjeSoba>()[0];
		GameObject sobaKlavir = klavir.gameObject;
		klavir.HolderPiano ??= Build.Obj("HolderPiano", sobaKlavir).transform;
		GameObject[] note = Enumerable.Range(1, 8).Select(i => Build.Button("Nota" + i, klavir.HolderPiano.gameObject)).ToArray();
		klavir.NoteAktivne = note.Select(n => Build.Obj("Upaljena", n, false)).ToArray();
		klavir.NoteNeaktivne = note.Select(n => Build.Obj("Ugasena", n)).ToArray();
		klavir.Note = note.Select(n => ZvukNote(n, 1f)).ToArray();
		NovcicSobe(sobaKlavir, sobaKlavir.GetComponent<SviranjeKlaviraSoba>(), "novcic", "zvezdiceEfekat");
		DugmeUSobi(sobaKlavir, "ScreenshotDugme");

		// Music room: the playlist (the titles are the song buttons, each with its play icon), the songs (a minute each), the title of the one playing.
		SlushanjeMuzikeSoba muzika = Engine.All<SlushanjeMuzikeSoba>()[0];
		GameObject sobaMuzika = muzika.gameObject;
		muzika.playlistAnim ??= Build.Comp<Animator>("Playlist", sobaMuzika);
		muzika.imenaPesama ??= Enumerable.Range(0, 5).Select(i => Build.Obj("PesmaDugme" + i, sobaMuzika, true, typeof(BoxCollider), typeof(Animator), typeof(TextMesh))).ToArray();
		foreach (GameObject p in muzika.imenaPesama) p.transform.SetParent(muzika.playlistAnim.transform, false);
		muzika.ikonicePlay = muzika.imenaPesama.Select(p => Build.Obj("PlayIkonica", p, false)).ToArray();
		muzika.pesmeAudio ??= Enumerable.Range(0, 5).Select(i => Build.Comp<AudioSource>("Pesma" + i, sobaMuzika)).ToArray();
		foreach (AudioSource a in muzika.pesmeAudio) if (!a.clip) a.clip = AudioClip.Create(a.name, 60000, 1, 1000, false);
		muzika.playDugme = DugmeUSobi(sobaMuzika, "PlayDugme");
		muzika.stopDugme = DugmeUSobi(sobaMuzika, "StopDugme");
		muzika.soundOfIco ??= Build.Obj("SoundOffIkonica", DugmeUSobi(sobaMuzika, "MuteDugme"), false);
		foreach (string ime in new[] { "BackDugme", "PlaylistDugme", "PreviousDugme", "NextDugme", "ScreenshotDugme" }) DugmeUSobi(sobaMuzika, ime);
		muzika.trenutnaPesmaText ??= Build.Comp<TextMesh>("TrenutnaPesma", sobaMuzika);
		muzika.crnaBoja = new Color(0f, 0f, 0f, 1f);
		muzika.zlatnaBoja = new Color(1f, 0.8f, 0.2f, 1f);
		NovcicSobe(sobaMuzika, muzika, "novcic", "zvezdiceEfekat");

		// Rock-paper-scissors: the choices under PKMDugmici (hidden during a round), the player's and the pet's icons (paper, rock, scissors), the tutorial.
		PapirKamenMakazeSoba pkm = Engine.All<PapirKamenMakazeSoba>()[0];
		GameObject sobaPkm = pkm.gameObject;
		pkm.PKMDugmici ??= Build.Obj("PKMDugmici", sobaPkm);
		foreach (string ime in new[] { "PapirDugme", "KamenDugme", "MakazeDugme" }) DugmeUSobi(sobaPkm, ime).transform.SetParent(pkm.PKMDugmici.transform, false);
		string[] izbori = { "Papir", "Kamen", "Makaze" };
		pkm.IgracIkonice ??= izbori.Select(i => Build.Obj("Igrac" + i, sobaPkm, false)).ToArray();
		pkm.KucheIkonice ??= izbori.Select(i => Build.Obj("Kuce" + i, sobaPkm, false)).ToArray();
		pkm.pkmTutorijal ??= Build.Obj("PKMTutorijal", sobaPkm, false);
		DugmeUSobi(sobaPkm, "TutorialPKMDugme").transform.SetParent(pkm.pkmTutorijal.transform, false);
		DugmeUSobi(sobaPkm, "ClosePKMDugme");
		NovcicSobe(sobaPkm, pkm, "novcic", "ZvezdiceNovcic");
	}

	/// <summary>The room's button of that name: the frame's if it made one, else a new one.</summary>
	static GameObject DugmeUSobi(GameObject soba, string ime)
	{
		Transform t = soba.transform.Find(ime);
		return t ? t.gameObject : Build.Button(ime, soba);
	}

	static AudioSource ZvukNote(GameObject go, float sekundi)
	{
		AudioSource a = go.AddComponent<AudioSource>();
		a.clip = AudioClip.Create(go.name, (int)(1000 * sekundi), 1, 1000, false);
		return a;
	}

	/// <summary>A room that pays coins: its own coin counter and the coin that flies to it (child 0 is moved aside after each flight) with the stars that follow.</summary>
	static void NovcicSobe(GameObject soba, MonoBehaviour skripta, string poljeNovcic, string poljeZvezdice)
	{
		Novcanik(soba);
		foreach (string polje in new[] { poljeNovcic, poljeZvezdice })
		{
			System.Reflection.FieldInfo f = skripta.GetType().GetField(polje);
			if (f.GetValue(skripta) as GameObject) continue;
			GameObject go = Build.Obj(polje == poljeNovcic ? "Novcic" : "ZvezdiceEfekat", soba, false);
			if (polje == poljeNovcic) Build.Obj("NovcicLeti", go);
			f.SetValue(skripta, go);
		}
	}

	/// <summary>A screen's own coin counter, where the shared HUD is hidden: CoinsKontroler counts on its text too.</summary>
	static void Novcanik(GameObject ekran)
	{
		GameObject holder = DugmeUSobi(ekran, "CoinsHolderDugme");
		TextMesh broj = Build.Comp<TextMesh>("BrojCoina", holder);
		holder.AddComponent<CoinsHolderDugme>().brojCoinaTxt = broj;
		CoinsKontroler kontroler = Engine.All<CoinsKontroler>()[0];
		kontroler.brojCoinaTextovi = (kontroler.brojCoinaTextovi ?? new TextMesh[0]).Concat(new[] { broj }).ToArray();
	}
}
