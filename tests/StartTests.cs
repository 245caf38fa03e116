// The start (scene 0): first launch defaults, the intro and its Continue, the tutorial the first time and the main game after.
using UnityEngine;
using Xunit;

public class StartTests : GameRun
{
	/// <summary>
	/// A first start must write the default prefs, hold back ContinueDugme and send the run to
	/// scene 10. A second start must go to scene 1 instead.
	/// </summary>
	[Fact]
	public void FirstStartRunsTheIntroThenTheTutorialAndTheMainGameAfter()
	{
		Start("wait 3.5");
		Assert.Equal("500", Host.Pref("brojKoina"));
		Assert.Equal("1", Host.Pref("TrenutniLevel"));
		Assert.Equal("1", Host.Pref("Sesija"));
		Assert.Equal("Kineski", Host.Pref("jezik"));
		Assert.True(Host.Named("Logo4").activeInHierarchy);
		Assert.False(Host.Named("ContinueDugme").activeInHierarchy);

		// ContinueDugme is tapped only after 9.5 more seconds, and scene 10 is still loaded after
		// the Escape key press.
		Run("wait 9.5", "tap ContinueDugme", "wait 0.5", "key Escape", "wait 1");
		Assert.Equal(10, Application.loadedLevel);
		Assert.Equal("sss", Host.Pref("tutorijal111"));
		Run("quit");

		// With tutorijal111 already written, the same intro now ends in scene 1, and Sesija counts
		// up from 1 to 2.
		StartThroughIntro();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("2", Host.Pref("Sesija"));
		Assert.True(Logged("Loading complete"));
	}

	[Fact]
	public void TheNativeSideSetsTheLanguageAndTheIntroWaitsForTheMicrophoneAnswer()
	{
		Start("send Komunikacija PodesiJezik Francuski", "send Komunikacija UpaliIgru pali", "wait 3.5");
		Assert.Equal("Francuski", Host.Pref("jezik"));
		// loaderIntro stays hidden until ImaPermisiju arrives, even though the language and
		// UpaliIgru were already sent.
		Assert.False(Host.Named("loaderIntro").activeInHierarchy);
		Run("send Komunikacija ImaPermisiju microphone");
		Assert.True(Host.Named("Logo1").activeInHierarchy);
		Assert.True(Logged("ProveriInternet"));
	}
}
