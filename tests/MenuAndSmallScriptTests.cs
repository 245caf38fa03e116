// The mini games menu (open a game, its cost, the way back; a tired pet and the potion; scrolling and other apps) and the rules of the main scene's small scripts (bubbles that hide on time, the room buttons spread over the width).
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuAndSmallScriptTests : GameRun
{
	static bool On(string name) { return Host.Named(name).activeInHierarchy; }
	static KontrolaEnergija Energija() { return Engine.All<KontrolaEnergija>()[0]; }

	[Fact]
	public void AGameFromTheMenuIsPaidInNeedsAndTheWayBackReopensTheMenu()
	{
		StartMainScene("tap MiniGamesDugme");
		Assert.True(On("4MiniGamesEkran"));
		int zabava = Energija().VratiEnergijuDnevna(), glad = Energija().VratiEnergijuKuhinja(), san = Energija().VratiEnergijuSpavaca();
		Run("tap Igra6", "wait 0.5");
		Assert.Equal("3.Flappy", SceneManager.GetActiveScene().name);
		Assert.True(Logged("MiniIgrice:Ulaz Flappy"));

		// One round: a post passed, a crash, the end screen, quit.
		Run("tap Pozadina", "collide Prolaz0 Ptica", "collide Bandera1 Ptica", "wait 1.5", "tap QuitDugme", "wait 4");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(On("4MiniGamesEkran"));
		Assert.False(KontrolaProtokaKrozEkrane.izMiniIgrica);
		// A round played: fun +10, hunger and sleep -5 each.
		Assert.Equal(zabava + 10, Energija().VratiEnergijuDnevna());
		Assert.Equal(glad - 5, Energija().VratiEnergijuKuhinja());
		Assert.Equal(san - 5, Energija().VratiEnergijuSpavaca());
	}

	[Fact]
	public void ATiredPetGetsTheTiredDialogAndAfterAPotionTheSameGameOpens()
	{
		StartMainScene();
		Run("quit");
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 0, 0, 1, 0 });
		PlayerPrefs.Save();
		StartThroughIntro("wait 1", "tap MiniGamesDugme", "tap Igra7", "wait 0.5");
		Assert.True(On("2ToTiredDialog"));
		Assert.True(KontrolaProtokaKrozEkrane.toTiredIzMiniGames);
		Assert.Equal(1, Application.loadedLevel);

		// The energy potion in the bedroom, then the menu replays the game it was asked for.
		Run("tap xMiniDugme", "wait 0.5", "tap SpavacaSobaDugme", "tap PotionsDugme", "wait 0.5");
		Assert.False(KontrolaEnergija.umoranJe);
		Run("tap DnevnaSobaDugme", "tap MiniGamesDugme", "send 4MiniGamesEkran UpaliMiniIgruPoslePotion", "wait 0.5");
		Assert.Equal("7.WatchOut", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TheListScrollsUpToSevenALongPressOpensNothingOtherAppsGoToAndroidAndMissingGamesLoadEmpty()
	{
		StartMainScene("tap MiniGamesDugme", "swipe up", "swipe up");
		Assert.Equal(7f, Host.Named("SliderHolder").transform.localPosition.y);
		Run("press Igra12", "wait 0.2", "release", "wait 0.5");
		Assert.False(Logged("OtvoriIgricu"));
		Run("tap Igra11", "wait 0.5");
		Assert.True(Logged("OtvoriIgricu(\"11\")"));
		Assert.Equal(1, Application.loadedLevel);
		// A game whose scripts are not here loads its scene empty.
		Run("swipe down", "swipe down", "tap Igra2", "wait 0.5");
		Assert.Equal("2.Smash", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TheGamesHintBubbleHidesOnTimeAndNotAfterTheMenuWasOpened()
	{
		StartMainScene();
		Run("quit");
		PlayerPrefs.SetString("ZavrsioTeretanu", "sss");
		PlayerPrefs.Save();
		StartThroughIntro();
		Assert.True(On("Bubble10"));
		Assert.True(KontrolaProtokaKrozEkrane.aktivanBubble);
		Run("wait 3");
		Assert.False(On("Bubble10"));
		Assert.False(KontrolaProtokaKrozEkrane.aktivanBubble);
		Run("tap MiniGamesDugme", "quit");
		StartThroughIntro();
		Assert.False(On("Bubble10"));
	}

	[Fact]
	public void ThePianosCoinStarsDestroyThemselvesASecondLater()
	{
		StartMainScene("tap KlavirDugme");
		int coins = CoinsKontroler.brojKoina;
		for (int i = 0; i < 300 && CoinsKontroler.brojKoina == coins; i++) Run("wait 0.1");
		Assert.True(On("ZvezdiceEfekat(Clone)"));
		Run("wait 0.8");
		Assert.True(Host.Named("ZvezdiceEfekat(Clone)"));
		Run("wait 0.3");
		Assert.False(Host.Named("ZvezdiceEfekat(Clone)"));
	}

	[Fact]
	public void TheRoomButtonsSpreadOverTheWidthWithTheGymsMargins()
	{
		StartMainScene("wait 1");
		Camera hud = Engine.All<Camera>().First(c => c.name == "HudCamera");
		float levo = hud.ScreenToWorldPoint(Vector3.zero).x, desno = hud.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x;
		float[] X() { return new[] { "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme" }.Select(d => Host.Named(d).transform.position.x).ToArray(); }
		float[] x = X();
		Assert.Equal(levo + 0.57f, x[0], 3);
		Assert.Equal(desno - 1.85f, x[3], 3);
		Assert.Equal(x[1] - x[0], x[3] - x[2], 3);
		Assert.Equal(x[1] - x[0], x[2] - x[1], 3);
		Run("tap KonzolaVezbanje", "tap OKDugme", "tap OKDugme", "wait 1");
		x = X();
		Assert.Equal(levo + 0.57f, x[0], 3);
		Assert.Equal(desno - 0.57f, x[3], 3);
		Assert.Equal(x[2] - x[1], x[3] - x[2], 3);
	}
}
