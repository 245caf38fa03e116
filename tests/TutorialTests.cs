// The tutorial (scene 10): a first run follows the hand and the bubbles room by room, names the pet, takes the reward and reaches the main game.
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : GameRun
{
	/// <summary>
	/// The step arrays build on each other so later tests can start partway; doKuhinje ends with
	/// the pet's head tapped and the kitchen open.
	/// </summary>
	static readonly string[] doKuhinje = Intro.Concat(new[] { "tap GlavaKol", "wait 4.5", "tap KuhinjaSobaDugme" }).ToArray();
	static readonly string[] hrana = { "press HranaSweet0", "move Usta", "release", "wait 3.5" };
	/// <summary>
	/// Brushing collides the brush tip with PrljaviZubi0 through PrljaviZubi9 in turn, then lets go
	/// and closes.
	/// </summary>
	static readonly string[] kupatilo = new[] { "tap KupatiloSobaDugme", "wait 7.5", "tap ZubiCol", "press Cetkica", "move UstaKolGoreSredina", "wait 0.5" }
		.Concat(Enumerable.Range(0, 10).Select(i => "collide VrhCetkice PrljaviZubi" + i)).Concat(new[] { "release", "tap CloseDugme", "wait 1" }).ToArray();
	static readonly string[] spavaca = { "tap SpavacaSobaDugme", "tap LampaCol", "wait 8.5", "tap LampaCol", "wait 1.5" };

	static string Tekst(string name) { return Host.Named(name).GetComponent<TextMesh>().text; }
	static bool Aktivan(string name) { return Host.Named(name).activeInHierarchy; }

	[Fact]
	public void FirstRunWalksTheTutorialToTheMainGame()
	{
		Start(Intro);
		Assert.Equal(10, Application.loadedLevel);
		// Before GlavaKol is tapped, the kitchen button does not open 1KuhinjaSobaTut.
		Run("tap KuhinjaSobaDugme");
		Assert.False(Aktivan("1KuhinjaSobaTut"));
		Run("tap GlavaKol", "wait 4.5");
		Assert.Equal("100%", Tekst("DnevnaSobaEnergija"));
		Run("tap KuhinjaSobaDugme");
		Run(hrana);
		Assert.False(Aktivan("HranaSweet0"));
		Run(kupatilo);
		Assert.True(Aktivan("SpavacaSobaDugme"));
		Run(spavaca);
		foreach (string soba in new[] { "Dnevna", "Kuhinja", "Kupatilo", "Spavaca" }) Assert.Equal("100%", Tekst(soba + "SobaEnergija"));
		Assert.True(Aktivan("NameYourPat"));
		// The coin count stays at 500 until the name is confirmed; OK then adds 100, giving 600.
		Assert.Equal("500", Host.Pref("brojKoina"));
		Run("type Mimi", "tap OkDugme", "wait 0.5");
		Assert.Equal("Mimi", Host.Pref("imePande"));
		Assert.Equal("600", Host.Pref("brojKoina"));
		Assert.Equal("sadsa", Host.Pref("PrikazaoReward"));
		// The first LevelUpEkran tap leaves scene 10 loaded; only a second tap, 3 seconds later,
		// loads scene 1.
		Run("tap LevelUpEkran", "wait 1");
		Assert.Equal(10, Application.loadedLevel);
		Run("wait 3", "tap LevelUpEkran", "wait 1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TheBathroomCurtainRisesBackToItsPlaceAndTheBackKeyLeavesBrushingForTheBathroom()
	{
		Start(doKuhinje.Concat(hrana).ToArray());
		// The curtain's position is taken before the bathroom opens; ten seconds later it must be
		// back there.
		Vector3 gore = Host.Named("Zavesa").transform.position;
		Run("tap KupatiloSobaDugme", "wait 10");
		Assert.Equal(gore, Host.Named("Zavesa").transform.position);
		// Escape while brushing closes 4PranjeZubaTut and returns to 2KupatiloSobaTut, with the
		// bedroom button still shown.
		Run("tap ZubiCol", "key Escape", "wait 0.5");
		Assert.False(Aktivan("4PranjeZubaTut"));
		Assert.True(Aktivan("2KupatiloSobaTut"));
		Assert.True(Aktivan("SpavacaSobaDugme"));
	}

	[Fact]
	public void FoodDroppedOffTheMouthGoesBackAndTheKitchenWaits()
	{
		Start(doKuhinje);
		Vector3 mesto = Host.Named("HranaSweet0").transform.position;
		// The food is released over KuhinjaSobaDugme rather than Usta.
		Run("press HranaSweet0", "move KuhinjaSobaDugme", "release", "wait 3.5");
		Assert.True(Aktivan("HranaSweet0"));
		Assert.Equal(mesto, Host.Named("HranaSweet0").transform.position);
		// A missed drop leaves the food where it started, the bathroom button hidden and the
		// kitchen energy at 10%.
		Assert.False(Aktivan("KupatiloSobaDugme"));
		Assert.Equal("10%", Tekst("KuhinjaSobaEnergija"));
	}

	[Fact]
	public void AnEmptyNameFallsBackToPanda()
	{
		Start(doKuhinje.Concat(hrana).Concat(kupatilo).Concat(spavaca).ToArray());
		// EditDugme is tapped and an empty name is typed; both the stored name and the shown name
		// fall back to Panda.
		Run("type Mimi", "tap EditDugme", "wait 0.2", "type", "wait 0.1");
		Assert.Equal("Panda", Host.Pref("imePande"));
		Assert.Equal("Panda", Tekst("imeSlonaTXT"));
	}
}
