// The bedroom (sleep and wake, Remove Ads) and the gym (a session's reward, the 5-hour rest and its end, a tired pet refused).
using System;
using System.Threading;
using UnityEngine;
using Xunit;

public class BedroomGymTests : GameRun
{
	static int Anim() { return Host.Named("Panda").GetComponent<Animator>().GetInteger("BrojAnimacije"); }
	static string Text(string path) { return Host.Named(path).GetComponent<TextMesh>().text; }
	static int Energija() { return int.Parse(Text("SpavacaSobaDugme/energijaText").TrimEnd('%')); }

	[Fact]
	public void TheLampPutsThePetToSleepItOpensAsleepNextTimeAndTheLampWakesIt()
	{
		StartMainScene("tap SpavacaSobaDugme", "tap LampaCol", "wait 4");
		Assert.Equal("da", Host.Pref("OstavljenDaSpava"));
		Assert.Equal(45, Anim());
		int prije = Energija();
		Run("wait 21");
		Assert.True(Energija() > prije);
		Run("quit");

		StartThroughIntro("wait 1");
		Assert.True(Host.Named("3SobaSpavaca2d").activeInHierarchy);
		Assert.Equal(45, Anim());
		Run("tap LampaCol", "wait 1");
		Assert.Equal("ne", Host.Pref("OstavljenDaSpava"));
		Assert.Equal(43, Anim());
	}

	[Fact]
	public void SleepCutShortLeavesTheHeadAnswering()
	{
		// The lamp pressed again while the pet settles into sleep, after the settling animation.
		StartMainScene("tap SpavacaSobaDugme", "tap LampaCol", "wait 2.5", "tap LampaCol", "wait 3", "tap GlavaKol", "wait 0.5");
		Assert.Equal(1, Anim());
		Run("quit");
		// A tired pet switching the light off by itself, stopped by a touch.
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 3);
		PlayerPrefs.Save();
		StartThroughIntro("wait 1", "tap SpavacaSobaDugme", "wait 2.5", "swipe up", "wait 3", "tap GlavaKol", "wait 0.5");
		Assert.Equal(1, Anim());
	}

	[Fact]
	public void RemoveAdsInTheBedroomAsksForThePurchaseWithoutAPotionFirst()
	{
		StartMainScene("tap SpavacaSobaDugme", "tap NoAdsDugme");
		Assert.True(Logged("currentActivity.KupiInApp(\"RemoveAds\")"));
		Assert.Equal("(none)", Host.Pref("KupljenInApp"));
	}

	[Fact]
	public void AFullSessionPaysAndStartsTheFiveHourRest()
	{
		StartMainScene("tap KonzolaVezbanje", "tap OKDugme", "tap OKDugme");
		int koina = CoinsKontroler.brojKoina;
		for (int i = 0; i < 150 && Host.Named("VezbanjeDugme").activeInHierarchy; i++) Run("press VezbanjeDugme", "wait 0.1", "release");
		Run("wait 1");
		Assert.True(Logged("ZavrsioVezbanjeUspesno"));
		Assert.Equal(koina + 10, CoinsKontroler.brojKoina);
		Assert.Equal(100, Engine.All<KontrolaEnergija>()[0].VratiEnergijuDnevna());
		TimeSpan odmor = DateTime.FromBinary(long.Parse(Host.Pref("ZadnjeVremeVezbanja"))) - DateTime.Now;
		Assert.InRange(odmor.TotalHours, 4.99, 5);

		// The 40 points pass level 1; the level-up screen takes taps 4 s after it opens.
		Run("wait 7");
		Assert.Equal("2", Host.Pref("TrenutniLevel"));
		// Back in the gym before the rest ends: the closed board counts down and there is no exercise button.
		Run("tap 2LevelUpEkran", "wait 1", "tap DnevnaSobaDugme", "tap KonzolaVezbanje", "wait 1");
		Assert.True(Host.Named("ZatvorenaTeretana").activeInHierarchy);
		Assert.False(Host.Named("VezbanjeDugme").activeInHierarchy);
		Assert.StartsWith("4:59:", Text("TajmerZatvorena"));
		// Pausing while it rests saves no interrupted session.
		Run("pause", "resume");
		Assert.Equal("(none)", Host.Pref("PrekinuoVezbanje"));
	}

	[Fact]
	public void TheHintAfterExercisingFollowsASessionThatPassesNoLevel()
	{
		StartMainSceneWith(new[] { "TrenutniLevel", "5" }, "tap KonzolaVezbanje", "tap OKDugme", "tap OKDugme");
		for (int i = 0; i < 150 && Host.Named("VezbanjeDugme").activeInHierarchy; i++) Run("press VezbanjeDugme", "wait 0.1", "release");
		Run("wait 3");
		Assert.Equal("5", Host.Pref("TrenutniLevel"));
		Assert.True(Host.Named("19PosleVezbanjaDijalog").activeInHierarchy);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AGymReopenedAfterItsRestStartsAFullSession(bool odmorProsaoDokJeVan)
	{
		// A returning player's gym, closed for a rest that ends in 2.5 s, after a session that saved a fresh 20 s.
		StartMainScene();
		PlayerPrefs.SetString("PrviPutVezba", "sss");
		PlayerPrefs.SetString("bubbleteranavezba", "sss");
		PlayerPrefs.SetInt("tajmerVezbanje", 20);
		PlayerPrefs.SetString("ZadnjeVremeVezbanja", DateTime.Now.AddSeconds(2.5).ToBinary().ToString());
		Run("tap KonzolaVezbanje", "wait 0.1", "pause");
		Assert.True(Host.Named("ZatvorenaTeretana").activeInHierarchy);
		// Away until the rest is over, or back at once to see it end on the screen.
		if (odmorProsaoDokJeVan) Thread.Sleep(3000);
		Run("resume", "wait 3", "tap VezbanjeDugme", "wait 1.5");
		Assert.Equal("0:19", Text("TajmerOtvorena"));
		Assert.False(Logged("ZavrsioVezbanjeNespesno"));
	}

	[Fact]
	public void ATiredPetIsRefusedTheGym()
	{
		StartMainScene();
		Run("quit");
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		PlayerPrefs.Save();
		StartThroughIntro("wait 1", "tap KonzolaVezbanje");
		Assert.True(Host.Named("2ToTiredDialog").activeInHierarchy);
		Assert.False(Host.Named("14SobaTeretana2d").activeInHierarchy);
	}
}
