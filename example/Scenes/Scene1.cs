// Scene 1: the main game. KontrolaProtokaKrozEkrane routes between the rooms (a 3D and a HUD half each), the full-screen screens and the dialogs (Scene1Rooms.cs, Scene1Screens.cs); the shared pieces (cameras, the pet, the sounds, the controllers, the shared HUD) are made once here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	static void Scene1() { Glavna.Napravi(); }
}

/// <summary>What scene 1 holds. Rooms and screens point at the shared pieces kept here.</summary>
static partial class Glavna
{
	public static Camera hud, main;
	public static GameObject sve3D, hudKoren, zajednicko, avatar;
	public static GameObject[] sobe3D = new GameObject[15], sobe2D = new GameObject[15], ekrani = new GameObject[19], dijalozi = new GameObject[22];
	/// <summary>The room buttons, in room order: living room, kitchen, bathroom, bedroom.</summary>
	public static GameObject[] dugmiciSoba;
	public static KontrolaProtokaKrozEkrane protok;
	/// <summary>Fields that many scripts name alike for the same object of the scene (the pet, its parts, the rooms), set where a builder left them unset.</summary>
	static readonly Dictionary<string, Object> deljeno = new Dictionary<string, Object>();
	static readonly Dictionary<string, GameObject[]> deljeniNizovi = new Dictionary<string, GameObject[]>();

	/// <summary>Sounds whose sources loop in the scene (curtain, foam, shower, sleeping, stroking, gym, room music, level info).</summary>
	static readonly int[] zvuciULoop = { 3, 15, 18, 20, 33, 35, 48, 56, 61, 73, 74, 75, 76, 84 };
	static readonly string[] zajednickaDugmad = { "LevelDugme", "CoinsHolderDugme", "ScreenshotDugme", "RecordVideosDugme" };
	/// <summary>The shared HUD that the gym hides; index 10 is the remove-ads button, which a purchase keeps hidden.</summary>
	static readonly string[] skrivenoUTeretani = { "SettingsDugme", "SlikajSeDugme", "FreeShopDugme", "BuyShopDugme", "WatchVideosDugme", "MiniGamesDugme", "GornjaTraka", "DonjaTraka", "LevaTraka", "DesnaTraka", "NoAdsDugme" };

	/// <summary>The objects that were there before the scene was built (those kept from earlier scenes).</summary>
	static HashSet<GameObject> ranije;

	public static void Napravi()
	{
		ranije = new HashSet<GameObject>(Engine.All<GameObject>());
		deljeno.Clear(); deljeniNizovi.Clear();
		hud = Build.Camera("HudCamera", true);
		main = Build.Camera("Main Camera", false);
		hudKoren = Build.Hud("HUD");
		Ljubimac();
		ZajednickiHud();
		Kontrole();
		Sobe();
		Ekrani();
		Dijalozi();
		Povezi();
	}

	/// <summary>Points the unset fields of the scene's components at the shared objects; again after the parts (Scene1&lt;Part&gt;.cs), for theirs.</summary>
	public static void Povezi()
	{
		Povezi(Engine.All<MonoBehaviour>().Where(m => !ranije.Contains(m.gameObject)));
	}

	/// <summary>The pet, shared by the rooms: its size node, the body colliders that the rooms compare hit names with, the hats, glasses and outfits it can wear.</summary>
	static void Ljubimac()
	{
		sve3D = Build.Obj("Sve3D");
		GameObject panda = Build.Obj("Panda3DModel", sve3D), velicina = Build.Obj("Velicina3DModela", panda);
		avatar = Build.Obj("Panda", velicina, true, typeof(Animator), typeof(PodesiAvataraKadRaste));
		string[] delovi = { "GlavaKol", "StomakKol", "RukaLevaKol", "RukaDesnaKol", "NogaLevaKol", "NogaDesnaKol", "ZubiCol" };
		float[] y = { 2.2f, 0.6f, 1f, 1f, -0.6f, -0.6f, 1.9f }, x = { 0f, 0f, -1f, 1f, -0.5f, 0.5f, 0f };
		for (int i = 0; i < delovi.Length; i++) Build.Obj(delovi[i], avatar, true, typeof(BoxCollider)).transform.localPosition = new Vector3(x[i], y[i], 0f);
		GameObject glava = avatar.transform.Find("GlavaKol").gameObject;
		GameObject[] kape = Build.Children(glava, "Kapa_", 14, false);
		kape[5].name = "Kapa_5_Propeler";
		kape[5].AddComponent<BoxCollider>(); kape[5].AddComponent<Animator>();
		deljeniNizovi["kapeObjekti"] = kape;
		deljeniNizovi["naocareObjekti"] = Build.Children(glava, "Naocare_", 11, false);
		deljeniNizovi["odelaObjekti"] = Build.Children(avatar, "Odelo_", 16, false);
		// Outside Sve3D, which the decor rooms hide: the screens that they open still stop its timers.
		KontrolaAnimacija anim = Build.Comp<KontrolaAnimacija>("KontrolaAnimacija");
		anim.niz_animacija = Animacije();
		anim.PropelerKapaAnim = kape[5].GetComponent<Animator>();
		anim.senkaNormalna = Build.Obj("SenkaNormalna", avatar);
		anim.senkaPada = Build.Obj("SenkaPada", avatar, false);
		anim.objekatZaSlushanje = Build.Hud("ObjekatZaSlushanje", hudKoren, false);
		anim.viljuska = Build.Obj("Viljuska", avatar, false); anim.noz = Build.Obj("Noz", avatar, false); anim.toplomer = Build.Obj("Toplomer", avatar, false);
		foreach (string ime in new[] { "Panda3DModel", "PandaModel", "PandaSkaleRaste" }) deljeno[ime] = panda;
		deljeno["Velicina3DModela"] = velicina;
		deljeno["pozicijaUsta"] = Build.Obj("PozicijaUsta", avatar);
		foreach (string ime in new[] { "avatarAnim", "avatarAnimator", "AvatarAnimator", "AvatarAnim", "animPanda", "avatarAnimatorRaste" }) deljeno[ime] = avatar;
		foreach (string ime in new[] { "sve3D", "trideSve" }) deljeno[ime] = sve3D;
		deljeno["TriDModel"] = panda;
		// The skin and eyes that dress-up and level info put on, on the pet's body and eyes.
		deljeno["skinMaterijal"] = Build.Comp<MeshRenderer>("Telo", avatar).material = new Material { name = "SkinMaterijal" };
		deljeno["okoMaterijal"] = Build.Comp<MeshRenderer>("Oci", glava).material = new Material { name = "OkoMaterijal" };
	}

	/// <summary>
	/// The reaction table (the Animator's BrojAnimacije values by entry): idles and needs let the pet be tapped and
	/// return to an idle, reactions block taps for their length, loops (stroking, sleeping, balls) wait to be ended.
	/// </summary>
	static KontrolaAnimacija.Animacija[] Animacije()
	{
		int[] idle = { 0, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 34, 35, 48, 55 }, petlje = { 16, 17, 45, 50, 70, 72 };
		return Enumerable.Range(0, 76).Select(i => new KontrolaAnimacija.Animacija
		{
			ime_animacije = "Animacija" + i, brojka_animacije = i, duzina_animacije = idle.Contains(i) ? 4f : 2f,
			blokirajKlik = !idle.Contains(i) && !petlje.Contains(i), vraca_se_u_idle = !petlje.Contains(i)
		}).ToArray();
	}

	/// <summary>The HUD that the rooms share (ZajednickoZaSobe): the four room buttons with their energy bars, the level, coin, screenshot and record buttons, and what the gym hides.</summary>
	static void ZajednickiHud()
	{
		zajednicko = Build.Obj("ZajednickoZaSobe", hudKoren);
		DugmiciSredina sredina = Build.Comp<DugmiciSredina>("DugmiciEnergije", zajednicko);
		dugmiciSoba = new[] { "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme" }.Select(ime => Build.Button(ime, sredina.gameObject)).ToArray();
		foreach (GameObject d in dugmiciSoba)
		{
			DugmeSoba ds = d.AddComponent<DugmeSoba>();
			ds.crvenoSve = Build.Obj("CrvenoSve", d, false, typeof(CrvenoZaDugme), typeof(Animator));
			Build.Obj("AktivnoDugme", d, false);
		}
		sredina.dugmiciEnergija = dugmiciSoba.Select(d => d.transform).ToArray();
		foreach (string ime in zajednickaDugmad) Build.Button(ime, zajednicko);
		GameObject[] skriveno = skrivenoUTeretani.Select(ime => ime.EndsWith("Dugme") ? Build.Button(ime, zajednicko) : Build.Obj(ime, zajednicko)).ToArray();
		sredina.dugmeNoAds = skriveno[10];
		deljeno["ZajednickoZaSobe"] = deljeno["zajednickoZaSobe"] = zajednicko;
		GameObject coins = zajednicko.transform.Find("CoinsHolderDugme").gameObject;
		coins.AddComponent<CoinsHolderDugme>().brojCoinaTxt = Build.Comp<TextMesh>("BrojCoina", coins);
		deljeno["miniGamesDugme"] = skriveno[5];
		deljeno["recordDugme"] = zajednicko.transform.Find("RecordVideosDugme").gameObject;
	}

	/// <summary>The controllers that every room uses, each on the object that others find it by.</summary>
	static void Kontrole()
	{
		// Before the router: its start adds the reward for a long absence to the figure that the counter's start has read.
		Build.Comp<CoinsKontroler>("CoinsKontroler").brojCoinaTextovi = new[] { zajednicko.transform.Find("CoinsHolderDugme/BrojCoina").GetComponent<TextMesh>() };
		protok = Build.Comp<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
		protok.ugasiUTeretatni = skrivenoUTeretani.Select(ime => zajednicko.transform.Find(ime).gameObject).ToArray();
		protok.rewardObjekti = Build.Children(protok.gameObject, "RewardObjekat", 2);
		foreach (Type t in new[] { typeof(KontrolaEkrana3D), typeof(KontrolaEkranaHUD), typeof(KontrolaFullScreenEkrana), typeof(KontrolaDijaloga) })
			Build.Obj(t.Name, null, true, t);
		Build.Comp<KontrolaBubbles>("KontrolaBubbles").bubbles = Build.Children(Build.Obj("Bubbles", hudKoren), "Bubble", 12, false);
		KontrolaZvuka zvuk = Build.Comp<KontrolaZvuka>("KontrolaZvuka");
		zvuk.zvuci = Enumerable.Range(0, 88).Select(i => Build.Comp<AudioSource>("Zvuk" + i, zvuk.gameObject)).ToArray();
		foreach (AudioSource a in zvuk.zvuci) a.clip = AudioClip.Create(a.name, 1000, 1, 1000, false);
		foreach (int i in zvuciULoop) zvuk.zvuci[i].loop = true;
		Build.Comp<KontrolaEnergija>("EnergyKontroler");
		LevelKontroler level = Build.Comp<LevelKontroler>("LevelKontroler");
		level.nizItema = Enumerable.Range(1, 72).Select(l => new LevelKontroler.LevelItem { imeItema = "Level" + l, level = l, brNovcica = 50, rbTekst1 = l, rbTekst2 = 72 + l }).ToArray();
		foreach (string niz in new[] { "IkoniceLevelUp1", "IkoniceLevelUp2", "IkoniceInfo1", "IkoniceInfo2", "IkoniceLevelUpRaste1", "IkoniceLevelUpRaste2" })
			typeof(LevelKontroler).GetField(niz).SetValue(level, Build.Children(level.gameObject, niz, 16, false));
		Build.Comp<AchCounter>("brojacAchivement");
		Build.Comp<xmlParser>("xmlParser");
		Build.Comp<PozicijePandePoSobama>("PozicijePandePoSobama");
		Build.Comp<ScreenShotKontroler>("ScreenShotKontroler");
		Build.Comp<EveryPlayKontrola>("EveryPlayKontrola");
		if (!GameObject.Find("SaveGame")) Build.Comp<SaveGame>("SaveGame");
		if (!GameObject.Find("GooglePlay")) Build.Comp<GPlaySkripta>("GooglePlay");
	}

	/// <summary>
	/// Fills, where the builder left them unset, the public and serialized fields that the scene points at shared objects:
	/// cameras by whether the field's name says HUD, the rest by the field names in deljeno, new-items badges (notif...) with their count text, and the coin a room pays with
	/// (novcic, moved by its child 0). Engine.Wire does the rest.
	/// </summary>
	static void Povezi(IEnumerable<MonoBehaviour> komponente)
	{
		foreach (MonoBehaviour m in komponente)
			for (Type t = m.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.GetValue(m) != null && (!(f.GetValue(m) is Object o) || o)) continue;
					object v = null;
					if (f.FieldType == typeof(Camera)) v = f.Name.ToLower().Contains("hud") ? hud : main;
					else if (deljeniNizovi.TryGetValue(f.Name, out GameObject[] niz) && f.FieldType == typeof(GameObject[])) v = niz;
					else if (deljeno.TryGetValue(f.Name, out Object d))
						v = d is GameObject g && f.FieldType != typeof(GameObject) ? (f.FieldType == typeof(Transform) ? g.transform : typeof(Component).IsAssignableFrom(f.FieldType) ? g.GetComponent(f.FieldType) : null) : d;
					else if (f.FieldType == typeof(GameObject) && f.Name.StartsWith("notif")) v = Znacka(f.Name, m.gameObject);
					else if (f.FieldType == typeof(GameObject) && f.Name == "novcic") Build.Obj("Slika", (GameObject)(v = Build.Obj("Novcic", m.gameObject, false)));
					if (v != null && f.FieldType.IsInstanceOfType(v)) f.SetValue(m, v);
				}
	}
}
