// The kitchen (feeding, the fridge's potions) and the bathroom (toilet, soap and shower, the tooth-brushing room), played through the host.
using System.Linq;
using UnityEngine;
using Xunit;

public class KitchenBathroomTests : GameRun
{
	/// <summary>
	/// Builds one drag: press the food, move to the target object, release, then wait 2 s for the
	/// pet; callers splice these four commands into longer lists with Concat.
	/// </summary>
	static string[] Nahrani(string hrana, string gde) { return new[] { "press " + hrana, "move " + gde, "release", "wait 2" }; }

	[Fact]
	public void FoodReleasedAtTheMouthIsEatenAndFarAwayGoesBackToItsPlate()
	{
		StartMainScene(new[] { "tap KuhinjaSobaDugme" }.Concat(Nahrani("HranaDrinks0", "PozicijaUsta")).Concat(Nahrani("HranaDrinks1", "PozicijaUsta")).Concat(Nahrani("HranaDrinks2", "Tanjir0")).ToArray());
		Assert.True(Logged("PojeoHranuSaImenom HranaDrinks0") && Logged("PojeoHranuSaImenom HranaDrinks1"));
		Assert.True(Logged("NijePojeoHranu"));
		// A refused food goes back to its own plate, Tanjir2, not to the Tanjir0 it was dropped
		// on.
		Assert.Equal(Host.Named("Tanjir2").transform.position, Host.Named("HranaDrinks2").transform.position);
		// An eaten drink stays active, unlike the potion drunk at the end of the potion test,
		// which is hidden.
		Assert.True(Host.Named("HranaDrinks0").activeSelf);
		// The pause makes the game save, so the pref read next holds the energy after the two
		// meals.
		Run("pause");
		Assert.Equal("75", Host.Pref("EnergijaKuhinja"));
	}

	[Fact]
	public void AFullPetRefusesFood()
	{
		// With kitchen energy preset to 100, even food dropped at the mouth is refused.
		StartMainSceneWith(new[] { "EnergijaKuhinja", "100" }, new[] { "tap KuhinjaSobaDugme" }.Concat(Nahrani("HranaDrinks0", "PozicijaUsta")).ToArray());
		Assert.True(Logged("nije gladan"));
		Assert.False(Logged("PojeoHranuSaImenom"));
	}

	[Fact]
	public void APotionBoughtInTheFridgeCostsCoinsAndIsDrunkInTheKitchen()
	{
		StartMainScene("tap KuhinjaSobaDugme", "tap PotionsDugme");
		// The balance is read from saved prefs, so the 100-coin price is checked against what was
		// saved.
		int coins = int.Parse(Host.Pref("brojKoina"));
		Run("tap Hrana0", "wait 2");
		Assert.Equal((coins - 100).ToString(), Host.Pref("brojKoina"));
		Run("tap xDugme", "tap StrelicaLevoDugme", "tap StrelicaLevoDugme");
		// The saved list holds one count per potion, comma separated; after buying Hrana0 the
		// first is 1.
		Assert.Equal("1,0,1,0", Host.Pref("kolicinaNamirnicaPotions"));
		Run(Nahrani("HranaPotions0", "PozicijaUsta"));
		// Drinking HranaPotions0 takes the first count from 1 to 0, and its object is then hidden.
		Assert.Equal("0,0,1,0", Host.Pref("kolicinaNamirnicaPotions"));
		Assert.False(Host.Named("HranaPotions0").activeSelf);
	}

	[Fact]
	public void WithoutEnoughCoinsTheFridgeOpensTheNotEnoughCoinsDialog()
	{
		StartMainScene("tap KuhinjaSobaDugme", "tap PotionsDugme");
		string coins = Host.Pref("brojKoina");
		Run("tap Hrana3", "wait 1");
		Assert.True(Host.Named("3NotEnoughCoinsDijalog").activeSelf);
		Assert.Equal(coins, Host.Pref("brojKoina"));
		// Korpa gets no child, so the refused buy adds nothing to it.
		Assert.Equal(0, Host.Named("Korpa").transform.childCount);
	}

	[Fact]
	public void ThePetUsesTheToiletOnEnteringTheBathroom()
	{
		// Six seconds let the toilet visit run; the pause then saves bathroom energy 50 and the
		// Pisa value.
		StartMainScene("tap KupatiloSobaDugme", "wait 6", "pause");
		Assert.True(Logged("Poceo PISANJE"));
		Assert.Equal("50", Host.Pref("EnergijaKupatilo"));
		Assert.Equal("aaa", Host.Pref("Pisa"));
	}

	[Fact]
	public void SoapLeavesFoamAndTheShowerWashesItOff()
	{
		StartMainSceneWith(new[] { "trenutnaVrednostCistoce", "2", "EnergijaKupatilo", "40" }, "tap KupatiloSobaDugme", "press Sapunce");
		Assert.True(Host.Named("Muve").activeInHierarchy);
		// Ten passes between the two foam spots while the soap is pressed leave two foam clones
		// under DrzacPene.
		for (int i = 0; i < 10; i++) Run("move PenaMesto0", "move PenaMesto1");
		Run("release");
		Assert.Equal(2, Host.Named("DrzacPene").transform.childCount);
		// Each collide makes the shower water touch a foam clone; two hits 0.2 s apart clear both,
		// the saved cleanliness goes from 2 to 25 and Muve hides.
		Run("press TUSSS", "collide Pena(Clone) VodaTus", "wait 0.2", "collide Pena(Clone) VodaTus", "wait 0.2", "release", "pause");
		Assert.Equal(0, Host.Named("DrzacPene").transform.childCount);
		Assert.Equal("25", Host.Pref("trenutnaVrednostCistoce"));
		Assert.False(Host.Named("Muve").activeSelf);
	}

	[Fact]
	public void TheBrushingRoomShowsTheSavedDirtAndTheBathroomsWallAndTiles()
	{
		// The saved tooth dirt of 12 shows 8 dirt pieces, and the bathroom's saved wall 20 and
		// tiles 3 must reach the brushing room's own surfaces.
		StartMainSceneWith(new[] { "trenutnaVrednostCistoceZuba", "12", "EnergijaKupatilo", "40", "SelektovanZidKupatilo", "20", "SelektovanPodKupatilo", "3" }, "tap KupatiloSobaDugme", "tap ZubiCol");
		GameObject[] prljavi = Host.Named("PrljaviZubi").transform.Cast<Transform>().Select(t => t.gameObject).ToArray();
		Assert.Equal(8, prljavi.Count(g => g.activeSelf));
		Material zid = Host.Named("ZidPranjeZuba").GetComponent<Renderer>().material, plocice = Host.Named("PlocicePranjeZuba").GetComponent<Renderer>().material;
		Assert.Equal("20", zid.mainTexture.name);
		Assert.Equal(new Vector2(12.5f, 12.5f), zid.mainTextureScale);
		Assert.Equal("3", plocice.mainTexture.name);
		// One brush contact clears one piece, and that stays so after the room is closed.
		Run("collide Cetkica PrljavstinaZubi0", "tap CloseDugme");
		Assert.Equal(7, prljavi.Count(g => g.activeSelf));
		Assert.True(Host.Named("2SobaKupatilo2d").activeSelf);
	}

	[Fact]
	public void BrushingAwayEveryDirtPieceSavesCleanTeethAndAReleaseWithDirtLeftSavesNothing()
	{
		StartMainSceneWith(new[] { "trenutnaVrednostCistoceZuba", "12" }, "tap KupatiloSobaDugme", "tap ZubiCol", "press Cetkica", "move PrljavstinaZubi0", "collide Cetkica PrljavstinaZubi0", "release");
		GameObject[] prljavi = Host.Named("PrljaviZubi").transform.Cast<Transform>().Select(t => t.gameObject).ToArray();
		Assert.Equal(7, prljavi.Count(g => g.activeSelf));
		Assert.Equal("12", Host.Pref("trenutnaVrednostCistoceZuba"));
		Run("press Cetkica");
		// Pieces 1 to 7 are brushed in one press; with all 8 gone, the release saves 25 and shows
		// EfekatZubi.
		for (int i = 1; i < 8; i++) Run("collide Cetkica PrljavstinaZubi" + i);
		Run("release");
		Assert.Equal("25", Host.Pref("trenutnaVrednostCistoceZuba"));
		Assert.True(Host.Named("EfekatZubi").activeSelf);
		// The room is reopened by sending the screen switch directly, and the cleared pieces stay
		// hidden instead of coming back from the saved dirt.
		Run("tap CloseDugme", "send KontrolaProtokaKrozEkrane PranjeZubaSoba", "wait 0.1");
		Assert.True(Host.Named("PrljaviZubi").activeInHierarchy);
		Assert.Equal(0, prljavi.Count(g => g.activeSelf));
	}
}
