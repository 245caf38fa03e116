// Scene 1's full-screen screens and dialogs, by the index KontrolaFullScreenEkrana and KontrolaDijaloga give them, each with its script where src has one; all start hidden.
using System;
using System.Linq;
using UnityEngine;

static partial class Glavna
{
	static readonly string[] imenaEkrana = { "0SettingsEkran", "1HowToEkran", "2LevelUpEkran", "3LevelInfoEkran", "4MiniGamesEkran", "5LegalAndSupportEkran", "6ShopZaCoinsEkran",
		"7ShareSlikeEkran", "8JezikEkran", "9FrizideEkran", "10PrivacyEkran", "11CreditsEkran", "12LevelUpNoviEkran", "13LoadGameEkran", "14SaveGameEkran", "15BuyFullGameEkran",
		"16SavePandsEkran", "17LevelUpRasteEkran", "18SubscribeEkran" };
	static readonly Type[][] skripteEkrana =
	{
		new[] { typeof(SettingsEkran) }, new[] { typeof(HowToEkran) }, new[] { typeof(LevelUpEkran) }, new[] { typeof(LevelInfoEkran) }, new[] { typeof(MiniGamesEkran) },
		new[] { typeof(LegalAndSuppport) }, new[] { typeof(ShopZaCoinsEkran) }, new[] { typeof(ShareSlikeEkran), typeof(SrediDugmice) }, new[] { typeof(JezikEkran) },
		new[] { typeof(Frizider7Potions) }, new[] { typeof(PrivacyEkran) }, new Type[0], new[] { typeof(LevelUpEkran) }, new[] { typeof(LoginDijalogGoogleGameServices) },
		new Type[0], new Type[0], new[] { typeof(SavePandsEkran) }, new[] { typeof(LevelUpEkran) }, new[] { typeof(EmailSubscription), typeof(xmlParserSubscribe) }
	};
	/// <summary>Each screen's buttons, by the names its script compares hits with.</summary>
	static readonly string[][] dugmadEkrana =
	{
		new[] { "xSettingsDugme" }, new string[0], new string[0], new[] { "xDugmeLevelInfo" }, new[] { "xMiniDugme" }, new string[0], new[] { "xDugme" },
		new[] { "xDugme", "StrelicaLevoDugme", "StrelicaDesnoDugme" }, new[] { "xDugme" }, new string[0], new string[0], new string[0], new string[0], new string[0],
		new string[0], new string[0], new string[0], new string[0], new string[0]
	};
	static readonly Action<GameObject>[] podesiEkran = { null, null, null, null, null, null, Prodavnica, Share, Jezici, null, null, null, null, UcitavanjeIgre, null, null, null, null, Pretplata };

	/// <summary>The dialogs; those with no script in src are plain panels that the router shows. The ones that only tell something close from their x.</summary>
	static readonly string[] imenaDijaloga = { "0Rate1Dijalog", "1Rate2Dijalog", "2ToTiredDialog", "3NotEnoughCoinsDijalog", "4LockedUntilDijalog", "5WatchVideoDijalog", "6RewardDijalog",
		"7SpecialOfferDijalog", "8VolumeDijalog", "9MikrofonIOSDijalog", "10TryTheseDijalog", "11RewardGamesDijalog", "12Dijalog", "13Dijalog", "14Dijalog", "15Dijalog", "16Dijalog",
		"17PermisujuNotifikacijeDijalog", "18BolestanDijalog", "19PosleVezbanjaDijalog", "20PreVezbanjaDijalog", "21SubscribeDijalog" };
	static readonly Type[] skripteDijaloga = { typeof(Rate1Dijalog), typeof(Rate2Dijalog), typeof(ObavestenjeDijalog), typeof(NotEnoughCoinsDijalog), typeof(LockedUntilDijalog), typeof(ObavestenjeDijalog),
		typeof(RewardDijalog), null, typeof(ObavestenjeDijalog), null, null, null, null, null, null, null, null, null, typeof(BolestanDijalog), typeof(PosleVezbanjaDijalog), typeof(PreVezbanjaDijalog),
		typeof(ObavestenjeDijalog) };

	static void Ekrani()
	{
		GameObject koren = Build.Obj("FullScreenEkrani", hudKoren);
		for (int i = 0; i < ekrani.Length; i++)
		{
			ekrani[i] = Build.Obj(imenaEkrana[i], koren, false, skripteEkrana[i]);
			foreach (string dugme in dugmadEkrana[i]) Build.Button(dugme, ekrani[i]);
			podesiEkran[i]?.Invoke(ekrani[i]);
		}
		GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>().ekraniFullScreen = ekrani;
	}

	static void Dijalozi()
	{
		GameObject koren = Build.Obj("Dijalozi", hudKoren);
		for (int i = 0; i < dijalozi.Length; i++)
		{
			dijalozi[i] = skripteDijaloga[i] == null ? Build.Obj(imenaDijaloga[i], koren, false) : Build.Obj(imenaDijaloga[i], koren, false, skripteDijaloga[i]);
			if (skripteDijaloga[i] == typeof(ObavestenjeDijalog)) Build.Button("xDugmeDijalog", dijalozi[i]);
		}
		Build.Button("YesDugme", dijalozi[5]);
		GameObject.Find("KontrolaDijaloga").GetComponent<KontrolaDijaloga>().dijaloziSvi = dijalozi;
	}

	/// <summary>The coin shop: its offers (the script places the shown ones at the next free slot of PozicijeDugmica).</summary>
	static void Prodavnica(GameObject ekran)
	{
		string[] ponude = { "item0Video", "item1InviteFriends", "item2LikeCompany", "item3LikeGame", "item4Tweet", "item5FollowTwitter", "item6Share", "item7FollowVK",
			"item8YouTube", "item9PlayGames", "item10PlayGames2", "item11SubscribeEkran", "item12NoAds" };
		ShopZaCoinsEkran shop = ekran.GetComponent<ShopZaCoinsEkran>();
		shop.Dugmici = ponude.Select(ime => Build.Button(ime, ekran).transform).ToArray();
		shop.PozicijeDugmica = Enumerable.Range(0, ponude.Length).Select(i => new Vector3(0f, 3f - i * 1.2f, 0f)).ToArray();
	}

	/// <summary>The 20 languages: a flag button each (JezikDugme + the language's index), its frame, the marker.</summary>
	static void Jezici(GameObject ekran)
	{
		JezikEkran jezik = ekran.GetComponent<JezikEkran>();
		jezik.zastaveDrzava = Enumerable.Range(0, 20).Select(i => Build.Obj("JezikDugme" + i, ekran, true, typeof(BoxCollider), typeof(Animator), typeof(SpriteRenderer))).ToArray();
		jezik.okvirIkonica = jezik.zastaveDrzava.Select(z => Build.Obj("Okvir", z, true, typeof(SpriteRenderer))).ToArray();
	}

	/// <summary>The mailing-list sign-up: the 12 texts that xmlParserSubscribe fills.</summary>
	static void Pretplata(GameObject ekran)
	{
		ekran.GetComponent<xmlParserSubscribe>().Tekstovi = Enumerable.Range(0, 12).Select(i => Build.Obj("Tekst" + i, ekran, true, typeof(TextMesh), typeof(MeshRenderer)).GetComponent<TextMesh>()).ToArray();
	}

	/// <summary>The photo gallery: its share buttons, which SrediDugmice spreads (default and delete always, the others as the saved apps allow).</summary>
	static void Share(GameObject ekran)
	{
		string[] dole = { "DefaultDugme", "InstagramDugme", "TwitterDugme", "FaceDugme", "TumblrDugme", "DeleteDugme" };
		ekran.GetComponent<SrediDugmice>().DugmiciDole = dole.Select(ime => Build.Button(ime, ekran).transform).ToArray();
	}

	/// <summary>Loading a cloud save: the sign-in dialog with its load prompt and error dialog.</summary>
	static void UcitavanjeIgre(GameObject ekran)
	{
		LoginDijalogGoogleGameServices login = ekran.GetComponent<LoginDijalogGoogleGameServices>();
		login.DoYouWishToLoadDijalog = Build.Obj("DoYouWishToLoadDijalog", ekran, false, typeof(DoYouWishToLoadDijalog));
		login.GreskaKodLogovanjaIliLoadovanja = Build.Obj("ErrorDijalog", ekran, false, typeof(ErrorDijalog));
	}
}
