// Dress-up and the four decor screens as a player uses them: buy with coins, wear or apply, close, and what the rooms and a restart keep.
using UnityEngine;
using Xunit;

public class DressUpDecorTests : GameRun
{
	/// <summary>
	/// Goes through Renderer.material, which makes an instance on first use, so repeated calls on
	/// one renderer see the same material.
	/// </summary>
	static Material Povrsina(string ime) { return Host.Named(ime).GetComponent<Renderer>().material; }

	/// <summary>
	/// Checks the applied texture by name, which is the chosen index as a string, and that both
	/// tiling axes equal tiling.
	/// </summary>
	static void Tekstura(string povrsina, string broj, float tiling)
	{
		Assert.Equal(broj, Povrsina(povrsina).mainTexture.name);
		Assert.Equal(new Vector2(tiling, tiling), Povrsina(povrsina).mainTextureScale);
	}

	[Fact]
	public void ABoughtHatIsWornAfterClosingAndARestartWhileAnUnboughtPreviewIsDropped()
	{
		StartMainScene("tap DressUpDugme", "tap KapeDuggme", "tap OtkljucanoDuggme", "tap CloseDuggme");
		Assert.Equal(450, CoinsKontroler.brojKoina);
		Assert.True(Host.Named("0.DnevnaSoba2D").activeSelf);
		Assert.True(Host.Named("Kapa_0").activeSelf);

		// Reopening hats previews Kapa_1 without buying it, so closing must restore the worn
		// Kapa_0 and spend nothing.
		Run("tap DressUpDugme", "tap KapeDuggme");
		Assert.True(Host.Named("Kapa_1").activeSelf);
		Run("tap CloseDuggme");
		Assert.False(Host.Named("Kapa_1").activeSelf);
		Assert.True(Host.Named("Kapa_0").activeSelf);
		Assert.Equal(450, CoinsKontroler.brojKoina);

		// The worn hat has to come back after a restart, so it is kept in saved data, not only in
		// the scene.
		Run("quit");
		StartThroughIntro();
		Assert.True(Host.Named("Kapa_0").activeSelf);
	}

	[Fact]
	public void TheLivingRoomFloorIsBoughtAndApplied()
	{
		StartMainScene("tap DecorDugme", "tap PodDuggme", "tap OtkljucanoDuggme", "tap CloseDuggme");
		Assert.Equal(480, CoinsKontroler.brojKoina);
		Assert.Equal("1", Host.Pref("SelektovanPodDnevna"));
		// The living-room floor tiles at 2, while other surfaces below expect 8, 25, 55 and 5, so
		// tiling follows the surface, not the texture.
		Tekstura("PodDnevna", "1", 2f);
	}

	[Fact]
	public void AWallDearerThanTheCoinsIsRefusedAndItsPreviewDroppedOnClose()
	{
		// The floor purchase leaves 480 coins and the wall costs more, so its buy opens the dialog
		// while the wall already previews texture 1.
		StartMainScene("tap DecorDugme", "tap PodDuggme", "tap OtkljucanoDuggme", "tap ZidDuggme", "tap OtkljucanoDuggme");
		Assert.True(Host.Named("3NotEnoughCoinsDijalog").activeSelf);
		Assert.Equal(480, CoinsKontroler.brojKoina);
		Assert.Equal("1", Povrsina("ZidDnevna").mainTexture.name);
		Run("tap xDugmeNotEnough", "tap CloseDuggme");
		// Closing drops the unpaid preview, and the saved wall choice stays 0.
		Assert.Equal("0", Povrsina("ZidDnevna").mainTexture.name);
		Assert.Equal("0", Host.Pref("SelektovanZidDnevna"));
	}

	[Fact]
	public void TheKitchenWallIsBoughtAppliedAndKeptAfterARestart()
	{
		StartMainScene("tap KuhinjaSobaDugme", "tap DecorDugme", "tap ZidDuggme", "tap OtkljucanoDuggme", "tap CloseDuggme");
		Assert.True(Host.Named("1SobaKuhinja2d").activeSelf);
		Tekstura("ZidKuhinja", "1", 8f);
		Run("quit");
		StartThroughIntro();
		Tekstura("ZidKuhinja", "1", 8f);
	}

	[Fact]
	public void TheBathroomTilesAreBoughtAndAppliedToTheFloorAndWalls()
	{
		// Entering, the pet uses the toilet and reaches level 2; the level-up screen closes back to the bathroom.
		StartMainScene("tap KupatiloSobaDugme", "wait 12", "tap 2LevelUpEkran", "wait 1", "tap DecorDugme", "tap PodDuggme", "tap OtkljucanoDuggme", "tap CloseDuggme");
		Assert.Equal("1", Host.Pref("SelektovanPodKupatilo"));
		Tekstura("PodKupatilo", "1", 25f);
		// One bathroom floor purchase sets both the floor and the wall tiles, each with its own
		// tiling.
		Tekstura("PlociceKupatilo", "1", 55f);
	}

	[Fact]
	public void TheBeddingIsBoughtAndApplied()
	{
		StartMainScene("tap SpavacaSobaDugme", "tap DecorDugme", "tap PosteljinaDuggme", "tap OtkljucanoDuggme", "tap CloseDuggme");
		Assert.Equal(480, CoinsKontroler.brojKoina);
		Tekstura("PosteljinaSpavaca", "1", 5f);
	}
}
