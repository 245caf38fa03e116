// Ads: the native interstitial that Continue brings pauses and mutes the game until it is closed; interstitials keep 30 s apart and never reach a paying player.
using UnityEngine;
using Xunit;

public class AdsTests : GameRun
{
	[Fact]
	public void TheNativeInterstitialPausesTheGameUntilTheBackKey()
	{
		// 13 s of game time lets the intro bar fill before Continue is tapped, as the shared Intro
		// sequence does.
		Start("wait 13", "tap ContinueDugme", "wait 0.5");
		Assert.True(Host.Named("NativeAdReklama").activeInHierarchy);
		Assert.Equal("Stand-in ad", Host.Named("native_ad_headline").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Komunikacija.blokirajSlusanjeZbogVidea);
		Run("wait 2");
		// Two seconds on, the scene still has not changed: with timeScale at 0, the load waits
		// until the ad is closed with Escape.
		Assert.Equal(0, Application.loadedLevel);
		Run("key Escape", "wait 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Komunikacija.blokirajSlusanjeZbogVidea);
		Assert.Equal(10, Application.loadedLevel);
	}

	[Fact]
	public void TheNativeAdsOwnButtonAnswersATapWhileTheRoomsBehindStayBlocked()
	{
		// The 30 s wait clears the spacing that the interstitial call checks, so the sent call
		// shows the native ad over the main scene.
		StartMainScene("wait 30", "send Komunikacija InterstitialReklame test", "wait 0.5", "tap KuhinjaSobaDugme", "wait 0.5");
		Assert.False(Host.Named("1SobaKuhinja2d").activeInHierarchy);
		Run("tap ctaButton");
		Assert.True(Logged("native_interstitial_fullscreen_click"));
		Assert.True(Logged("Mobile Ads: click on the stand-in native ad's call to action"));
		Run("wait 1.2");
		Assert.False(Host.Named("NativeAdReklama").activeInHierarchy);
		Assert.True(Logged("AdMobNativeAd UcitajPonovoNativeAd"));
	}

	[Fact]
	public void InterstitialsKeepThirtySecondsApartAndGoToTheNativeSideWithoutANativeAd()
	{
		StartThroughIntro();
		Komunikacija kom = Host.Named("Komunikacija").GetComponent<Komunikacija>();
		kom.InterstitialReklame("test");
		// Right after the intro, within 30 s of the interstitial that Continue brought, the call
		// is refused and only logged.
		Assert.True(Logged("Zabranjen poziv reklame 30 sek"));
		Run("wait 30");
		// With no native ad ready, the next call goes to currentActivity's Reklame, as the log
		// line shows.
		Komunikacija.imaNativeAdDreaming = false;
		kom.InterstitialReklame("test");
		Assert.True(Logged("currentActivity.Reklame(\"test\")"));
	}

	[Fact]
	public void APayingPlayerSeesNoInterstitial()
	{
		Start("wait 13");
		// After the RemoveAds purchase, Continue goes straight to scene 10 with no ad.
		Host.Named("Komunikacija").GetComponent<Komunikacija>().KupioInApp("RemoveAds");
		Run("tap ContinueDugme", "wait 1");
		Assert.False(Host.Named("NativeAdReklama").activeInHierarchy);
		Assert.Equal(10, Application.loadedLevel);
	}
}
