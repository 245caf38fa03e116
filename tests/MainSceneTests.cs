// The main scene's frame: the living room's HUD buttons and swipes route to their rooms and screens, stroking earns the heart, a sick pet refuses, the volume dialog holds the game until it is closed.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the scene with command strings passed to Run, then checks which objects are
/// active, which lines were logged and the value of Time.timeScale.
/// </summary>
public class MainSceneTests : GameRun
{
	/// <summary>
	/// activeInHierarchy is false when any parent is inactive, so a room counts as shown only if
	/// its whole branch is active.
	/// </summary>
	static bool Active(string name) { return Host.Named(name).activeInHierarchy; }

	[Fact]
	public void EachButtonOpensItsRoomOrScreenAndClosesThePreviousOne()
	{
		StartMainScene();
		Assert.True(Active("0.DnevnaSoba2D"));
		// Each row holds the button to tap, the room or screen it must open, and the button that
		// must bring the living room back.
		string[,] koraci =
		{
			{ "KuhinjaSobaDugme", "1SobaKuhinja2d", "DnevnaSobaDugme" }, { "SpavacaSobaDugme", "3SobaSpavaca2d", "DnevnaSobaDugme" },
			{ "LevelDugme", "3LevelInfoEkran", "xDugmeLevelInfo" }, { "CoinsHolderDugme", "6ShopZaCoinsEkran", "xDugme" },
			{ "SettingsDugme", "0SettingsEkran", "xSettingsDugme" }, { "MiniGamesDugme", "4MiniGamesEkran", "xMiniDugme" },
			{ "DressUpDugme", "8SobaDressUp2d", "CloseDuggme" }, { "DecorDugme", "4SobaDecorDnevna2d", "CloseDuggme" },
			{ "KlavirDugme", "10SobaSviranjeKlavira2d", "CloseSviranjeDuggme" }, { "SlusanjeMuzDugme", "9SobaSlushanjeMuzike2d", "BackDugme" }
		};
		for (int i = 0; i < koraci.GetLength(0); i++)
		{
			// The piano row waits 3.5 s before its screen is checked; every other row waits 0.5 s.
			Run("tap " + koraci[i, 0], koraci[i, 0] == "KlavirDugme" ? "wait 3.5" : "wait 0.5");
			Assert.True(Active(koraci[i, 1]), koraci[i, 1]);
			Assert.False(Active("0.DnevnaSoba2D"), koraci[i, 0]);
			Run("tap " + koraci[i, 2], "wait 0.5");
			Assert.True(Active("0.DnevnaSoba2D"), koraci[i, 2]);
			Assert.False(Active(koraci[i, 1]), koraci[i, 1]);
		}
		// Swiping left from the living room opens the kitchen and swiping right opens the bedroom;
		// DnevnaSobaDugme closes each room before the next swipe.
		Run("swipe left", "wait 0.5");
		Assert.True(Active("1SobaKuhinja2d"));
		Run("tap DnevnaSobaDugme", "swipe right", "wait 0.5");
		Assert.True(Active("3SobaSpavaca2d"));
		Run("tap DnevnaSobaDugme", "key Escape");
		Assert.True(Logged("Izlazim iz Igre"));
	}

	[Fact]
	public void OnlyAStrokeLongerThanThreeSecondsEarnsTheHeart()
	{
		// A 2 s stroke must end without the heart; after that, a 3.5 s stroke on the head shows
		// it.
		StartMainScene("press StomakKol", "wait 2", "release");
		Assert.True(Logged("Zavrshio stomak ili glava mazenje"));
		Assert.False(Active("SrcePartikle"));
		Run("wait 1", "press GlavaKol", "wait 3.5", "release");
		Assert.True(Active("SrcePartikle"));
	}

	[Fact]
	public void TheVolumeDialogHoldsTheGameUntilItsXRestoresTime()
	{
		Start(Intro);
		Run("quit");
		// The second start sends the start message and the microphone permission before its intro
		// runs.
		Start("send Komunikacija UpaliIgru pali", "send Komunikacija ImaPermisiju microphone");
		Run(Intro);
		Run("wait 1");
		Assert.True(Active("8VolumeDijalog"));
		Assert.Equal(0f, Time.timeScale);
		Run("tap xDugmeDijalog");
		Assert.False(Active("8VolumeDijalog"));
		Assert.Equal(1f, Time.timeScale);
		Run("press StomakKol", "wait 3.5", "release");
		Assert.True(Active("SrcePartikle"));
	}

	[Fact]
	public void ASickPetRefusesThePianoAndEscapeWithItsDialogOpenDoesNotSave()
	{
		StartThroughIntro("quit");
		// Health is set to 1 between the two runs, so the second run starts with a sick pet.
		PlayerPrefs.SetInt("trenutnaVrednostZdravlja", 1);
		PlayerPrefs.Save();
		StartThroughIntro("wait 1", "tap KlavirDugme", "wait 3.5");
		Assert.True(Active("18BolestanDijalog"));
		Assert.False(Active("10SobaSviranjeKlavira2d"));
		Run("key Escape");
		Assert.False(Logged("Izlazim iz Igre"));
	}
}
