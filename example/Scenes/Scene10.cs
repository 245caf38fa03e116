// Scene 10: the tutorial, built around KontrolaProtokaKrozEkraneTut: the pet in its 3D rooms, a HUD panel per room (living room, kitchen, bathroom, bedroom, tooth brushing), the room buttons, bubbles and hands, naming the pet, the level-up reward and the loader of scene 1.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static void Scene10()
	{
		var kept = new HashSet<MonoBehaviour>(Engine.All<MonoBehaviour>());
		Camera hud = Build.Camera("HudCamera", true), cam = Build.Camera("Main Camera", false);
		GameObject ui = Build.Hud("HUD");
		Build.Comp<KontrolaZvuka>("KontrolaZvuka").zvuci = new AudioSource[88];
		KontrolaProtokaKrozEkraneTut tok = Build.Comp<KontrolaProtokaKrozEkraneTut>("KontrolaProtokaKrozEkrane");
		Build.Comp<KontrolaEnergijaTut>("KontrolaEnergije");
		Build.Comp<PozicijePandePoSobamaTut>("PozicijePandePoSobama");
		// Animations that the scripts end themselves (stroking, toilet, sleep) have no length: they do not go back to idle.
		float[] duzine = { 3f, 2.5f, 0f, 0f, 3f, 3f, 3f, 2f, 3f, 3f, 3f, 0f, 2f, 3f, 3f, 3f, 0f, 0f, 0f, 3f, 3f };
		KontrolaAnimacijaTut anim = Build.Comp<KontrolaAnimacijaTut>("KontrolaAnimacije");
		anim.niz_animacija = duzine.Select((d, i) => new KontrolaAnimacijaTut.Animacija { ime_animacije = "Animacija" + i, brojka_animacije = i, duzina_animacije = d, vraca_se_u_idle = d > 0f }).ToArray();

		// The pet (3D, main camera): stroked on GlavaKol/StomakKol, fed at Usta.
		KontrolaEkrana3D ekrani3d = Build.Comp<KontrolaEkrana3D>("KontrolaEkrana3D");
		ekrani3d.sobe3D = Enumerable.Range(0, 5).Select(i => Build.Obj(i + "Soba3D", ekrani3d.gameObject, i == 0)).ToArray();
		ekrani3d.sve3D = Build.Obj("Sve3D");
		Animator panda = Build.Comp<Animator>("Panda3DModel", ekrani3d.sve3D);
		GameObject velicina = Build.Obj("Velicina3DModela", panda.gameObject);
		Build.Obj("GlavaKol", velicina, true, typeof(BoxCollider)).transform.localPosition = new Vector3(0f, 1.6f, 0f);
		Build.Obj("StomakKol", velicina, true, typeof(BoxCollider)).transform.localPosition = new Vector3(0f, -0.2f, 0f);
		Transform usta = Build.Obj("Usta", velicina).transform;
		usta.localPosition = new Vector3(0f, 1f, -0.5f);

		// Room buttons along the bottom (DugmeSoba bars), Skip, bubbles and hands.
		GameObject zajednicko = Build.Obj("ZajednickoZaSobe", ui);
		tok.ZajednickoZaSobe = new[] { "DnevnaSoba", "KuhinjaSoba", "KupatiloSoba", "SpavacaSoba" }.Select(DugmeSobe).ToArray();
		Build.Comp<DugmiciSredinaTut>("DugmiciEnergije", zajednicko).dugmiciEnergija = tok.ZajednickoZaSobe.Select(d => d.transform).ToArray();
		DugmeSoba[] bar = tok.ZajednickoZaSobe.Select(d => d.GetComponent<DugmeSoba>()).ToArray();
		Build.Button("SkipDugme", zajednicko).transform.localPosition = new Vector3(2.2f, 4.5f, 0f);
		GameObject oblaci = Build.Obj("SpeechBubbles", ui);
		tok.SpeechBubbles = new[] { "BubbleMazenje", "BubbleGladan", "BubbleHrana", "BubblePiski", "BubbleZubi", "BubbleUmoran" }
			.Select(n => Build.Obj(n, oblaci, true, typeof(TextMesh))).ToArray();
		tok.rukaKuhinja = Build.Obj("RukaKuhinja", ui, false);
		tok.rukaKupatilo = Build.Obj("RukaKupatilo", ui, false);

		// The end: naming the pet, then the reward, then the loader of scene 1.
		GameObject loader = Build.Comp<Loader>("Loader", ui, false).gameObject;
		loader.GetComponent<Loader>().logoi = Build.Children(loader, "Logo", 5, false);
		NameYourPat ime = Build.Comp<NameYourPat>("NameYourPat", ui, false);
		foreach (string d in new[] { "OkDugme", "xDugme", "EditDugme" }) Build.Button(d, ime.gameObject);
		ime.kontrolaAnimacije = anim.gameObject;
		LevelUpEkranTut levelUp = Build.Comp<LevelUpEkranTut>("LevelUpEkran", ui, false);
		ime.RewardDijalog = levelUp.gameObject;
		levelUp.zajednickoZaSobe = zajednicko;

		Build.Comp<KontrolaEkranaHUDTut>("KontrolaEkranaHUD").sobe2D = new[] { Dnevna(), Kuhinja(), Kupatilo(), levelUp.spavacaSoba = Spavaca(), PranjeZuba() };
		xmlParserTut xml = Build.Comp<xmlParserTut>("xmlParserTut", ui);
		xml.Tekstovi = new TextMesh[16];
		tok.SpeechBubbles.Concat(levelUp.spavacaSoba.GetComponent<SpavacaSobaTut>().bubbles.Skip(1)).Select(b => b.GetComponent<TextMesh>()).ToArray().CopyTo(xml.Tekstovi, 0);
		// Slots 7 to 15: the naming screen's texts and its OK, the reward screen's texts, Skip.
		GameObject[] natpisi = { ime.gameObject, ime.gameObject, levelUp.gameObject, levelUp.gameObject, levelUp.gameObject, levelUp.gameObject, ime.transform.Find("OkDugme").gameObject, levelUp.gameObject, zajednicko.transform.Find("SkipDugme").gameObject };
		for (int i = 7; i < 16; i++) xml.Tekstovi[i] = Build.Comp<TextMesh>("Tekst" + i, natpisi[i - 7]);

		// What a scene shares by field name across its scripts: the cameras, the pet, the loader, the room bars.
		var deli = new Dictionary<string, Object> { { "HudCamera", hud }, { "HUDCamera", hud }, { "MainCamera", cam }, { "Panda3DModel", panda.transform },
			{ "Velicina3DModela", velicina.transform }, { "pozicijaUsta", usta }, { "avatarAnimator", panda }, { "avatarAnim", panda }, { "trideSve", ekrani3d.sve3D }, { "lodaer", loader }, { "loader", loader },
			{ "dnevnaDugme", bar[0] }, { "kuhinjaDugme", bar[1] }, { "kupatiloDugme", bar[2] }, { "spavacaDugme", bar[3] } };
		foreach (MonoBehaviour m in Engine.All<MonoBehaviour>().Where(m => !kept.Contains(m)))
			foreach (var p in deli)
			{
				FieldInfo f = m.GetType().GetField(p.Key);
				if (f != null && f.GetValue(m) == null && f.FieldType.IsInstanceOfType(p.Value)) f.SetValue(m, p.Value);
			}

		GameObject DugmeSobe(string soba)
		{
			GameObject dugme = Build.Button(soba + "Dugme", zajednicko);
			dugme.transform.localPosition = new Vector3(0f, -4.2f, 0f);
			DugmeSoba traka = dugme.AddComponent<DugmeSoba>();
			traka.energijaText = Build.Comp<TextMesh>(soba + "Energija", dugme);
			traka.crvenoSve = Build.Obj("CrvenoSve", dugme, false, typeof(Animator), typeof(CrvenoZaDugme));
			traka.gradColor = new Gradient();
			return dugme;
		}

		GameObject Dnevna()
		{
			DnevnaSobaTut soba = Build.Comp<DnevnaSobaTut>("0DnevnaSobaTut", ui);
			soba.BubbleMazenja = tok.SpeechBubbles[0];
			return soba.gameObject;
		}

		GameObject Kuhinja()
		{
			KuhinjaSobaTut soba = Build.Comp<KuhinjaSobaTut>("1KuhinjaSobaTut", ui, false);
			soba.buubleKuhinja = tok.SpeechBubbles[2];
			Build.Button("HranaSweet0", soba.gameObject).transform.localPosition = new Vector3(1.5f, -2.5f, 0f);
			return soba.gameObject;
		}

		GameObject Kupatilo()
		{
			KupatiloSobaTut soba = Build.Comp<KupatiloSobaTut>("2KupatiloSobaTut", ui, false);
			Build.Button("ZubiCol", soba.gameObject).transform.localPosition = new Vector3(0f, 1f, 0f);
			// The curtain hangs raised in the bathroom (3D) and comes down to y -0.9 over the toilet.
			soba.zavesa = Build.Obj("Zavesa", ekrani3d.sobe3D[2]).transform;
			soba.zavesa.localPosition = new Vector3(0f, 2f, 0f);
			return soba.gameObject;
		}

		GameObject Spavaca()
		{
			SpavacaSobaTut soba = Build.Comp<SpavacaSobaTut>("3SpavacaSobaTut", ui, false);
			Build.Button("LampaCol", soba.gameObject).transform.localPosition = new Vector3(-1.8f, 0.5f, 0f);
			soba.bubbles = new[] { tok.SpeechBubbles[5], Build.Obj("BubbleUpaliSvetlo", soba.gameObject, false, typeof(TextMesh)) };
			soba.upaliNameYourPat = ime.gameObject;
			return soba.gameObject;
		}

		// Tooth brushing: the brush (picked up by Cetkica, its tip VrhCetkice wipes the dirt on trigger) over the mouth colliders (foam), Close when clean.
		GameObject PranjeZuba()
		{
			GameObject soba = Build.Obj("4PranjeZubaTut", ui, false, typeof(PranjeZubaSobaTut), typeof(KontrolaPranjaZubaTut), typeof(PodesiVrednostPrljavihZubaTut));
			soba.GetComponent<PranjeZubaSobaTut>().DugmiciUgasiti = new[] { zajednicko };
			KontrolaPranjaZubaTut pranje = soba.GetComponent<KontrolaPranjaZubaTut>();
			soba.GetComponent<PodesiVrednostPrljavihZubaTut>().komadici = pranje.komadiciHrane = Build.Children(soba, "PrljaviZubi", 10);
			pranje.pozicijaUsta = Build.Obj("UstaPranje", soba).transform;
			string[] kol = { "UstaKolGoreLevo", "UstaKolGoreSredina", "UstaKolGoreDesno", "UstaKolDoleLevo", "UstaKolDoleSredina", "UstaKolDoleDesno" };
			for (int i = 0; i < kol.Length; i++) Build.Obj(kol[i], soba, true, typeof(BoxCollider)).transform.localPosition = new Vector3(i % 3 - 1f, i < 3 ? 0.5f : -0.5f, -1f);
			pranje.CetkicaCelaTransform = Build.Obj("CetkicaCela", soba).transform;
			pranje.CetkicaCelaTransform.localPosition = new Vector3(1.5f, -1f, 0f);
			Build.Button("Cetkica", pranje.CetkicaCelaTransform.gameObject).transform.localPosition = new Vector3(0f, -1.5f, 0f);
			pranje.vrhCetkice = Build.Obj("VrhCetkice", pranje.CetkicaCelaTransform.gameObject, true, typeof(KolizijaSaStrokomNaZubima)).transform;
			pranje.penaPasta = Build.Obj("PenaPasta", soba, true, typeof(CapsuleCollider));
			pranje.penaPasta.transform.localPosition = new Vector3(0f, -20f, 0f);
			pranje.closeDugme = Build.Button("CloseDugme", soba);
			pranje.RukaTut2 = Build.Obj("RukaTut2", soba, false);
			return soba;
		}
	}
}
