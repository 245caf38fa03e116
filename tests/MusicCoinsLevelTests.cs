// The piano, the music room and rock-paper-scissors; the coin shop, the video reward and spending; levels, growing, level info and achievements, played through the host.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts the main scene through GameRun and then checks coins, preferences, log lines or
/// active objects.
/// </summary>
public class MusicCoinsLevelTests : GameRun
{
	/// <summary>
	/// Returns commands that drag a food onto PozicijaUsta and wait 2 s, so tests can concatenate
	/// them into a start sequence.
	/// </summary>
	static string[] Nahrani(string hrana) { return new[] { "press " + hrana, "move PozicijaUsta", "release", "wait 2" }; }
	/// <summary>
	/// activeSelf reads only the child's own flag, so a lit key is seen even if a parent is
	/// inactive.
	/// </summary>
	static bool Upaljena(string nota) { return Host.Named(nota).transform.Find("Upaljena").gameObject.activeSelf; }

	[Fact]
	public void APianoKeyPlaysItsNoteAndIsLitWhileHeld()
	{
		StartMainScene("tap KlavirDugme", "wait 4", "press Nota3");
		Assert.True(Host.Named("Nota3").GetComponent<AudioSource>().isPlaying);
		Assert.True(Upaljena("Nota3"));
		Assert.False(Upaljena("Nota1"));
		Run("release", "wait 0.1");
		Assert.False(Upaljena("Nota3"));
	}

	[Fact]
	public void TheMusicRoomPlaysSongsAndPaysFiveCoinsEveryFifteenSeconds()
	{
		StartMainScene("tap SlusanjeMuzDugme", "wait 1");
		int coins = CoinsKontroler.brojKoina;
		AudioSource[] songs = Enumerable.Range(0, 5).Select(i => Host.Named("Pesma" + i).GetComponent<AudioSource>()).ToArray();
		// The song label is one-based and counts past the playing index; for example, Pesma0
		// playing shows "2".
		int playing = System.Array.FindIndex(songs, s => s.isPlaying);
		Assert.Equal((playing + 2).ToString(), Host.Named("TrenutnaPesma").GetComponent<TextMesh>().text);
		Run("tap NextDugme");
		// Next wraps around with % 5, so Pesma4 moves on to Pesma0.
		Assert.True(songs[(playing + 1) % 5].isPlaying && !songs[playing].isPlaying);
		// Every 15 s in the room pays 5 coins, even when the music is stopped. The check after 16
		// s away from the room confirms the payment stops after leaving.
		Run("wait 15");
		Assert.Equal(coins + 5, CoinsKontroler.brojKoina);
		Run("tap StopDugme", "wait 15");
		Assert.True(Host.Named("PlayDugme").activeSelf && songs.All(s => !s.isPlaying));
		Assert.Equal(coins + 10, CoinsKontroler.brojKoina);
		Run("tap BackDugme", "wait 16");
		Assert.Equal(coins + 10, CoinsKontroler.brojKoina);
	}

	[Fact]
	public void RockPaperScissorsPaysOnlyWhenThePlayerWins()
	{
		StartMainScene("tap MiniGamesDugme", "wait 1", "tap Igra9", "wait 1");
		string[] izbori = { "Papir", "Kamen", "Makaze" };
		bool[] vidjeno = new bool[3];
		// The player's choice cycles by runda % 3. The loop ends once all three outcomes have been
		// seen, or after 40 rounds; in that case the final assertion fails.
		for (int runda = 0; runda < 40 && vidjeno.Contains(false); runda++)
		{
			int igrac = runda % 3, coins = CoinsKontroler.brojKoina;
			Run("tap " + izbori[igrac] + "Dugme", "wait 2.5");
			// The pet's choice is the index of whichever Kuce object is active.
			int kuce = System.Array.FindIndex(izbori, i => Host.Named("Kuce" + i).activeSelf);
			// Paper beats rock, rock beats scissors, scissors beat paper; 0 draw, 1 the player wins, 2 the pet wins.
			int ishod = (kuce - igrac + 3) % 3;
			// The animation numbers by outcome are 60 for a draw, 61 for a player win and 59 for a
			// pet win.
			Assert.Equal(new[] { 60, 61, 59 }[ishod], Host.Named("Panda").GetComponent<Animator>().GetInteger("BrojAnimacije"));
			Run("wait 1.7");
			Assert.Equal(coins + (ishod == 1 ? 5 : 0), CoinsKontroler.brojKoina);
			Assert.True(Host.Named("PKMDugmici").activeSelf);
			vidjeno[ishod] = true;
		}
		Assert.DoesNotContain(false, vidjeno);
	}

	[Fact]
	public void ASocialRewardInTheShopCountsOnceWhenThePlayerComesBack()
	{
		StartMainScene("tap CoinsHolderDugme", "wait 1");
		int coins = CoinsKontroler.brojKoina;
		// A second tap before the player comes back finds the button gone.
		Run("tap item6Share", "tap item6Share", "pause", "resume", "wait 1");
		Assert.Equal(coins + 100, CoinsKontroler.brojKoina);
		Assert.False(Host.Named("item6Share").activeSelf);
		Run("tap item12NoAds");
		// The tap only logs the native KupiInApp call, so kupioInapp stays false and the button
		// stays visible.
		Assert.True(Logged("currentActivity.KupiInApp"));
		Assert.False(Komunikacija.kupioInapp);
		Assert.True(Host.Named("item12NoAds").activeSelf);
		// Only the native side's answer, made here by the test, buys the game.
		Host.Named("Komunikacija").GetComponent<Komunikacija>().KupioInApp("RemoveAds");
		Run("wait 1");
		Assert.False(Host.Named("item12NoAds").activeSelf);
	}

	[Fact]
	public void TheShopsInviteAsksTheNativeSideAndItsAnswerPaysTheInvite()
	{
		StartMainScene("tap CoinsHolderDugme", "wait 1", "tap item1InviteFriends");
		Assert.True(Logged("currentActivity.RazneFunkcije(\"Invite\")"));
		int coins = CoinsKontroler.brojKoina;
		// The native Invajtovao answer pays 300 coins and sets brojacInvajtova to 1.
		Run("send Komunikacija Invajtovao ok");
		Assert.Equal(coins + 300, CoinsKontroler.brojKoina);
		Assert.Equal("1", Host.Pref("brojacInvajtova"));
	}

	[Fact]
	public void TenDaysAwayPayFiveHundredCoinsIntoTheCounter()
	{
		StartMainScene("quit");
		int coins = PlayerPrefs.GetInt("brojKoina");
		// The exit time is stored as DateTime.ToBinary text, 10 days in the past, before the next
		// start reads it.
		PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddDays(-10).ToBinary().ToString());
		PlayerPrefs.Save();
		Start(Intro);
		Run("wait 1");
		Assert.Equal("+500", Host.Named("RewardText").GetComponent<TextMesh>().text);
		Assert.Equal(coins + 500, CoinsKontroler.brojKoina);
		// Closed while the counter still climbs, the whole reward is kept.
		Assert.NotEqual((coins + 500).ToString(), Host.Named("BrojCoina").GetComponent<TextMesh>().text);
		Run("quit");
		// Quitting writes the full total even though the displayed counter has not caught up.
		Assert.Equal((coins + 500).ToString(), Host.Pref("brojKoina"));
	}

	[Fact]
	public void AWatchedVideoOpensTheRewardDialogAndGivesCoins()
	{
		// The video item is tapped only after the native side has reported that a video is
		// available.
		StartMainScene("tap CoinsHolderDugme", "send Komunikacija ProverioVideoReklame ima", "wait 1.1", "tap item0Video");
		Assert.True(Logged("currentActivity.PustiVideoReklame(\"ostalo\")"));
		int coins = CoinsKontroler.brojKoina;
		Run("send Komunikacija OdgledaoVideoReklame ok", "wait 2");
		Assert.True(Host.Named("6RewardDijalog").activeSelf);
		Assert.Equal("+200", Host.Named("RewardText").GetComponent<TextMesh>().text);
		Assert.Equal((coins + 200).ToString(), Host.Named("BrojCoina").GetComponent<TextMesh>().text);
		Run("tap OKDugme");
		Assert.False(Host.Named("6RewardDijalog").activeSelf);
	}

	[Fact]
	public void SpendingLowersTheCounterAndTooLittleLeadsToTheShop()
	{
		StartMainScene("tap KuhinjaSobaDugme", "tap PotionsDugme");
		int coins = CoinsKontroler.brojKoina;
		// Hrana0 costs 100, and the displayed counter reflects the spending after the screen
		// closes.
		Run("tap Hrana0", "wait 2", "tap xDugme", "wait 0.5");
		Assert.Equal((coins - 100).ToString(), Host.Named("BrojCoina").GetComponent<TextMesh>().text);
		// Hrana3 costs more than the player has, so GoDugme leads to the shop and the counter
		// stays unchanged.
		Run("tap PotionsDugme", "tap Hrana3", "wait 1", "tap GoDugme", "wait 0.5");
		Assert.True(Host.Named("6ShopZaCoinsEkran").activeSelf);
		Assert.False(Host.Named("3NotEnoughCoinsDijalog").activeSelf);
		Assert.Equal(coins - 100, CoinsKontroler.brojKoina);
	}

	[Fact]
	public void PassingLevelFiveGrowsThePetAndItsScreenOpensTheUnlockedItem()
	{
		// Level 5 with 95 points plus one drink reaches level 6, which sets the pet's size to 2
		// and logs achievement 32. ProverioNet is sent first.
		StartMainSceneWith(new[] { "TrenutniLevel", "5", "TrenutniPoeni", "95" }, new[] { "send Komunikacija ProverioNet ima", "tap KuhinjaSobaDugme" }.Concat(Nahrani("HranaDrinks0")).Concat(new[] { "wait 3" }).ToArray());
		Assert.Equal("6", Host.Pref("TrenutniLevel"));
		Assert.Equal("2", Host.Pref("VelicinaPande"));
		Assert.True(Host.Named("17LevelUpRasteEkran").activeSelf);
		Assert.True(Logged("PozivaFunkciju Otkljucavam ACH 32"));
		// Level 6 unlocks 3.KuhinjaSet and 13.Skinovi; taps count after 8 s.
		Run("tap 13.Skinovi");
		// This tap comes before the 8 s have passed, so the level-up screen stays open.
		Assert.True(Host.Named("17LevelUpRasteEkran").activeSelf);
		Run("wait 8", "tap 13.Skinovi", "wait 0.5");
		Assert.True(Host.Named("8SobaDressUp2d").activeSelf);
		Assert.Equal("7", Host.Named("sledeciNivoInfoEkran").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void LevelInfoRenamesThePetAndKeepsTheNameWhenTheEntryIsEmpty()
	{
		StartMainScene("tap LevelDugme", "wait 0.5", "tap IzaberiImeDugme", "type Medo", "wait 0.1");
		Assert.Equal("Medo", Host.Named("ImePande").GetComponent<TextMesh>().text);
		Assert.Equal("161", Host.Named("VelicinaPande").GetComponent<TextMesh>().text);
		// An empty entry keeps the earlier name, and the name is stored in imePande.
		Run("tap IzaberiImeDugme", "type", "wait 0.1", "tap xDugmeLevelInfo");
		Assert.Equal("Medo", Host.Pref("imePande"));
		Assert.False(Host.Named("3LevelInfoEkran").activeSelf);
	}

	[Fact]
	public void TheTenthJuiceUnlocksItsAchievementWhenOnline()
	{
		// The juice count starts at 8. Before ProverioNet arrives, a juice is eaten and logged,
		// but the count does not rise.
		StartMainSceneWith(new[] { "brojPojedenihJuice", "8", "EnergijaKuhinja", "10" }, new[] { "tap MiniGamesDugme", "wait 2", "tap xMiniDugme", "wait 0.5", "tap KuhinjaSobaDugme" }.Concat(Nahrani("HranaDrinks1")).ToArray());
		Assert.True(Logged("PojeoHranuSaImenom HranaDrinks1"));
		Assert.Equal("8", Host.Pref("brojPojedenihJuice"));
		Run("send Komunikacija ProverioNet ima");
		Run(Nahrani("HranaDrinks1"));
		Assert.Equal("9", Host.Pref("brojPojedenihJuice"));
		Assert.False(Logged("PozivaFunkciju Otkljucavam ACH 18"));
		// The tenth online juice logs the Play Games achievement at 100; the ninth logged nothing.
		Run(Nahrani("HranaDrinks1"));
		Assert.Equal("10", Host.Pref("brojPojedenihJuice"));
		Assert.True(Logged("Play Games: achievement CgkI1cCuwLANEAIQGw at 100"));
	}
}
