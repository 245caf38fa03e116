// The mini games played through the host (Flappy, Watch Out, Tap the Color), and the text loaders of the mini games whose scenes are not here.
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniGameTests : GameRun
{
	/// <summary>Starts the game as the native side does and opens a mini game by name, as the mini games menu does.</summary>
	void Open(string scene, params string[] commands)
	{
		Start("send Komunikacija UpaliIgru x");
		Application.LoadLevel(scene);
		Engine.Frame();
		Run(commands);
	}

	static bool On(string name) { return Host.Named(name).activeInHierarchy; }
	/// <summary>A restart brings the native interstitial (the first, or 30 s after the last); the back key closes it.</summary>
	void CloseAd() { Assert.True(On("NativeAdReklama")); Run("wait 0.5", "key Escape", "wait 0.5"); }
	static string Text(string name) { return Host.Named(name).GetComponent<TextMesh>().text; }
	static string Shown(string a, string b) { return On(a) ? a : b; }
	static bool Music() { return Host.Named("PozadinskaMuzika").GetComponent<AudioSource>().isPlaying; }

	[Fact]
	public void FlappyCountsThePostsPassedAndRevivesOnlyOnceAndItsPauseAndEndHoldTheMusic()
	{
		Open("3.Flappy", "tap PauzaDugme");
		Assert.False(Music());
		Run("tap ResumeDugme");
		Assert.True(Music());
		Run("send Komunikacija ProverioVideoReklame ima", "tap Pozadina", "tap Pozadina",
			"collide Prolaz0 Ptica", "collide Prolaz1 Ptica", "collide Prolaz2 Ptica", "collide Bandera3 Ptica");
		Assert.Equal("3", Text("Broj"));
		Assert.True(On("ReviveEkran"));
		Run("tap YesDugme", "send Komunikacija OdgledaoVideoReklame x");
		Assert.True(Logged("PustiVideoReklame(\"minigames\")"));
		Assert.False(On("ReviveEkran"));

		Run("tap Pozadina", "collide Prolaz3 Ptica", "collide Pod Ptica", "wait 1");
		Assert.False(On("ReviveEkran"));
		Assert.True(On("KrajEkran"));
		Assert.False(Music());
		Assert.Equal("4", Text("ScoreText"));
		Assert.Equal("4", Host.Pref("HighScoreFlappy"));
		Assert.Equal("504", Host.Pref("brojKoina"));
		Assert.True(Logged("ScoreZaFlappy: 4"));
		// The leaderboard opens even where GooglePlay has no Komunikacija to tell.
		Host.Named("GooglePlay").GetComponent<GPlaySkripta>().kom = null;
		Run("tap LeaderboardDugme");
		Assert.True(Logged("leaderboard UI would open"));
	}

	void WatchOutDies()
	{
		Run(On("LevoMali") ? "collide TriggerLevoMali DesnoVeliki" : "collide TriggerDesnoMali LevoVeliki", "wait 1.1");
	}

	[Fact]
	public void WatchOutScoresTwoAJumpAndEndsWhenTheBigOneHits()
	{
		Open("7.WatchOut", "tap Belo", "tap Belo", "tap Belo", "tap Belo");
		Assert.True(On("Kontrola"));
		// The groups meet after about 4 s; the point is checked 0.5 s after the tap; the jump's end or an edge starts the next round.
		// A round's figures are named once it is under way (the first round's are picked on the game's first frame).
		Run("wait 4", "tap Belo", "wait 0.6");
		Run("send " + Shown("LevoVeliki", "LevoMali") + " Hop");
		Run("wait 4.5", "tap Sivo", "wait 0.6");
		Run("collide KrajDesno " + Shown("LevoVeliki", "LevoMali"));
		Run("wait 4.5", "tap Belo", "wait 0.6");
		Run("send " + Shown("LevoVeliki", "LevoMali") + " Hop", "wait 1");
		Assert.Equal("6", Text("Brojka"));
		WatchOutDies();
		Assert.True(On("KrajEkran"));
		Assert.Equal("6", Text("ScoreText"));
		Assert.Equal("6", Text("BrojkaCoinsFinal"));
		Assert.Equal("506", Host.Pref("brojKoina"));
		Assert.Equal("6", Host.Pref("HighScoreWatch"));
		Assert.True(Logged("ScoreZaWatchOut: 6"));

		// Again: the how-to is down to its last step, and a lower score keeps the high score.
		Run("tap RestartDugme");
		CloseAd();
		Run("tap Belo", "wait 1");
		WatchOutDies();
		Assert.Equal("0", Text("ScoreText"));
		Assert.Equal("6", Text("HighscoreText"));
		Assert.Equal("506", Host.Pref("brojKoina"));
	}

	[Fact]
	public void WatchOutScoresAPassOnceWhenBothSidesJumpAndARestartPutsTheFiguresBack()
	{
		Open("7.WatchOut", "tap Belo", "tap Belo", "tap Belo", "tap Belo", "wait 4", "tap Belo", "tap Sivo", "wait 0.6");
		Assert.Equal("2", Text("Brojka"));
		WatchOutDies();
		Run("send Kontrola PocniOpet");
		// The send runs one frame: the groups have moved off their start by a tenth.
		Assert.Equal(-10f, Host.Named("Levo").transform.localPosition.x, 0.2f);
		Assert.Equal(-10f, Host.Named("Desno").transform.localPosition.x, 0.2f);
	}

	static StanjeElementa[] Frogs() { return Engine.All<StanjeElementa>().Where(f => f.gameObject.activeInHierarchy).ToArray(); }

	/// <summary>Taps the frogs of one colour (the smaller group, or with larger: the bigger one) and waits for the check.</summary>
	void TapFrogs(bool larger, int count = 99)
	{
		StanjeElementa[] frogs = Frogs();
		bool blue = frogs.Count(f => f.plavoStanje) * 2 < frogs.Length != larger;
		foreach (StanjeElementa f in frogs.Where(f => f.plavoStanje == blue).Take(count)) Run("tap " + f.name);
		Run("wait 1.1");
	}

	[Fact]
	public void TapTheColorGrowsTheGridEachRoundAndEndsWhenTimeRunsOut()
	{
		Open("10.TapTheColor", "tap ObjasnjenjeTapTheColor", "wait 0.1");
		int[] sizes = new int[5];
		for (int r = 0; r < 4; r++) { sizes[r] = Frogs().Length; TapFrogs(false); }
		sizes[4] = Frogs().Length;
		// Level 1: 1 x 2; level 2: 2 wide, 1-2 high; level 3: 2-3 x 2-4; levels 4 and 5: 3 x 2-4. Coins 3, 3, 3, then 4.
		Assert.Equal(2, sizes[0]);
		Assert.Contains(sizes[1], new[] { 2, 4 });
		Assert.Contains(sizes[2], new[] { 4, 6, 8, 9, 12 });
		Assert.Contains(sizes[3], new[] { 6, 9, 12 });
		Assert.Contains(sizes[4], new[] { 6, 9, 12 });
		Assert.Equal("13", Text("CoinHud"));

		string score = Text("ScoreHud");
		Run("wait 11");
		Assert.True(On("KrajEkran"));
		Assert.Equal(score, Text("ScoreKraj"));
		Assert.Equal("13", Text("Ukupno"));
		Assert.Equal("513", Host.Pref("brojKoina"));
		Assert.Equal(score, Host.Pref("scoreTapTheColor"));
		Assert.True(Logged("ScoreZaTapTheColor: " + score));
		Run("tap RestartDugme");
		CloseAd();
		Assert.True(On("Igra"));
	}

	[Fact]
	public void AWrongFrogFlipsButDoesNotClearTheRound()
	{
		Open("10.TapTheColor", "tap ObjasnjenjeTapTheColor", "wait 0.1");
		TapFrogs(false);
		TapFrogs(false);
		string[] grid = Frogs().Select(f => f.name).ToArray();
		int blue = Frogs().Count(f => f.plavoStanje);
		TapFrogs(true, 1);
		Assert.Equal(grid, Frogs().Select(f => f.name).ToArray());
		Assert.NotEqual(blue, Frogs().Count(f => f.plavoStanje));
		Assert.Equal("6", Text("CoinHud"));
		TapFrogs(false);
		Assert.Equal("9", Text("CoinHud"));
	}

	static readonly Font thai = new Font();

	/// <summary>A text loader as a mini game's scene holds it: an object with its text meshes and the Thai font.</summary>
	internal static TextMesh[] TextLoader<T>(int count) where T : MonoBehaviour
	{
		GameObject holder = Build.Obj(typeof(T).Name, null, false);
		dynamic loader = holder.AddComponent<T>();
		TextMesh[] texts = Enumerable.Range(0, count).Select(i => Build.Obj("Tekst" + i, holder, true, typeof(TextMesh), typeof(MeshRenderer)).GetComponent<TextMesh>()).ToArray();
		loader.Tekstovi = texts;
		loader.taiFont = thai;
		holder.SetActive(true);
		Engine.Frame();
		return texts;
	}

	static string Joined(TextMesh[] texts) { return string.Join(",", texts.Select(t => t.text)) + (texts[0].font == thai ? " in Thai" : ""); }

	[Fact]
	public void MiniGameTextLoadersFillTheirTextsForTheSavedLanguage()
	{
		Start();
		Assert.Equal("0,1,2,3,7,26,27,28,29,34", Joined(TextLoader<XMLMini>(10)));
		Assert.Equal("19,20,21,23,22,22,24,24,25", Joined(TextLoader<IksOksXML>(9)));
		Run("send Komunikacija PodesiJezik Tajlandski");
		Assert.Equal("0,1,2,3,7,26,27,28,29,34 in Thai", Joined(TextLoader<XMLMini>(10)));
		Assert.Equal("19,20,21,23,22,22,24,24,25 in Thai", Joined(TextLoader<IksOksXML>(9)));
	}
}
