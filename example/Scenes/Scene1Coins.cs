// Scene 1's coins and levels: the coin shop's list of earn and buy buttons, the reward and not-enough-coins dialogs, the unlocked-item icons of the level-up and level-info screens, the level-info name and size texts.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The shop's buttons by their index in ShopZaCoinsEkran.Dugmici.</summary>
	static readonly string[] shopDugmici = { "item0Video", "item1InviteFriends", "item2LikeCompany", "item3LikeGame", "item4Tweet", "item5FollowTwitter", "item6Share",
		"item7FollowVK", "item8YouTube", "item9PlayGames", "item10PlayGames2", "item11SubscribeEkran", "item12NoAds" };
	/// <summary>The unlocked-item icons by the index LevelKontroler shows; LevelUpEkran opens a room by these names.</summary>
	static readonly string[] ikoniceNivoa = { "0.ZidDnevna", "1.KonzolaGames", "2.KonzolaVezbanje", "3.KuhinjaSet", "4.Prozor", "5.Frizider", "6.KupatiloSet", "7.Ogledalo",
		"8.SpavacaSet", "9.Krevet", "10.Lampe", "11.Kape", "12.Naocare", "13.Skinovi", "14.Odela", "15.Oci" };

	static partial void Scene1Coins()
	{
		// The shop: a list that scrolls, one slot below the other, the video reward and the remove-ads price on their buttons.
		ShopZaCoinsEkran shop = Engine.All<ShopZaCoinsEkran>()[0];
		shop.sliderHolder ??= Build.Obj("SliderHolder", shop.gameObject).transform;
		shop.Dugmici = shopDugmici.Select(ime => DugmeUSobi(shop.gameObject, ime).transform).ToArray();
		foreach (Transform d in shop.Dugmici) d.SetParent(shop.sliderHolder, false);
		shop.PozicijeDugmica ??= Enumerable.Range(0, shopDugmici.Length).Select(i => new Vector3(0f, 3f - 1.2f * i, 0f)).ToArray();
		shop.dobitakVideoTXT ??= Build.Comp<TextMesh>("DobitakVideo", shop.Dugmici[0].gameObject);
		shop.coin ??= Build.Obj("Coin", shop.Dugmici[0].gameObject);
		shop.coin2 ??= Build.Obj("Coin2", shop.Dugmici[0].gameObject);
		shop.cenaRemoveAdsTXT ??= Build.Comp<TextMesh>("CenaRemoveAds", shop.Dugmici[12].gameObject);
		shop.ikoniceMiniGamesDugme ??= Build.Children(shop.Dugmici[9].gameObject, "IkonicaGames", 7, false);
		Novcanik(shop.gameObject);

		// The dialogs: the reward (its amount and which picture, coins or potion) and not enough coins.
		GameObject reward = Engine.All<RewardDijalog>()[0].gameObject;
		foreach (string ime in new[] { "xDugmeRewardDijalog", "OKDugme" }) DugmeUSobi(reward, ime);
		KontrolaProtokaKrozEkrane protok = Engine.All<KontrolaProtokaKrozEkrane>()[0];
		protok.rewardText ??= Build.Comp<TextMesh>("RewardText", reward);
		foreach (GameObject o in protok.rewardObjekti ?? new GameObject[0]) o.transform.SetParent(reward.transform, false);
		GameObject nemaKoina = Engine.All<NotEnoughCoinsDijalog>()[0].gameObject;
		foreach (string ime in new[] { "xDugmeNotEnough", "GoDugme" }) DugmeUSobi(nemaKoina, ime);

		// Levels: each level unlocks two kinds of items; their icons sit on the level-up screens (tapped there) and on level info (the next level's).
		LevelKontroler level = Engine.All<LevelKontroler>()[0];
		LevelKontroler.Ikonica[] vrste = (LevelKontroler.Ikonica[])System.Enum.GetValues(typeof(LevelKontroler.Ikonica));
		foreach (LevelKontroler.LevelItem item in level.nizItema ?? new LevelKontroler.LevelItem[0])
		{
			item.icon1 = vrste[(item.level - 1) % vrste.Length];
			item.icon2 = vrste[(item.level + 7) % vrste.Length];
		}
		GameObject levelUp = Engine.All<LevelUpEkran>().First(l => l.name.StartsWith("2")).gameObject, raste = Engine.All<LevelUpEkran>().First(l => l.name.StartsWith("17")).gameObject;
		GameObject info = Engine.All<LevelInfoEkran>()[0].gameObject;
		level.IkoniceLevelUp1 = IkoniceNivoa(level.IkoniceLevelUp1, levelUp, true);
		level.IkoniceLevelUp2 = IkoniceNivoa(level.IkoniceLevelUp2, levelUp, true);
		level.IkoniceLevelUpRaste1 = IkoniceNivoa(level.IkoniceLevelUpRaste1, raste, true);
		level.IkoniceLevelUpRaste2 = IkoniceNivoa(level.IkoniceLevelUpRaste2, raste, true);
		level.IkoniceInfo1 = IkoniceNivoa(level.IkoniceInfo1, info, false);
		level.IkoniceInfo2 = IkoniceNivoa(level.IkoniceInfo2, info, false);

		// Level info: the name (tapped to rename) and the pet's size.
		LevelInfoEkran levelInfo = info.GetComponent<LevelInfoEkran>();
		foreach (string ime in new[] { "IzaberiImeDugme", "ShowAchivementsDugme" }) DugmeUSobi(info, ime);
		levelInfo.ime_karaktera_tekst ??= Build.Comp<TextMesh>("ImePande", info);
		levelInfo.textVelicinePande ??= Build.Comp<TextMesh>("VelicinaPande", info);
	}

	/// <summary>The frame's icons (or new ones), moved onto the screen that shows them and named as LevelUpEkran knows them; on the level-up screens they are tapped.</summary>
	static GameObject[] IkoniceNivoa(GameObject[] ikonice, GameObject ekran, bool dugme)
	{
		if (ikonice == null || ikonice.Length < ikoniceNivoa.Length) ikonice = ikoniceNivoa.Select(ime => Build.Obj(ime, ekran, false)).ToArray();
		for (int i = 0; i < ikoniceNivoa.Length; i++)
		{
			GameObject ikonica = ikonice[i];
			ikonica.name = ikoniceNivoa[i];
			ikonica.transform.SetParent(ekran.transform, false);
			ikonica.layer = Build.HudLayer;
			if (dugme && !ikonica.GetComponent<BoxCollider>()) { ikonica.AddComponent<BoxCollider>(); ikonica.AddComponent<Animator>(); }
		}
		return ikonice;
	}
}
