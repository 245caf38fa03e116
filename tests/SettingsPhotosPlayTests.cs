// Settings (toggles kept, language reload, the mailing-list sign-up against the replacement server), photos (taken, deleted, shared) and Google Play (cloud save and load, the login dialog).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class SettingsPhotosPlayTests : GameRun
{
	// The shop's OnEnable saves "emailSubscribe" before it lists its offers, so its sign-up offer never shows: the form is opened as that offer would.
	static readonly string[] openForm = { "send Komunikacija ProverioNet ima", "send KontrolaProtokaKrozEkrane UpaliSubscribeEkran", "wait 0.5" };

	static bool Active(string name) { return Host.Named(name).activeInHierarchy; }

	/// <summary>Runs frames until the line is logged or a few real seconds pass (the request goes over real HTTP).</summary>
	void WaitFor(string line)
	{
		for (DateTime end = DateTime.Now.AddSeconds(10); !Logged(line) && DateTime.Now < end;) Run("wait 0.2");
	}

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	[Fact]
	public void SoundTurnedOffMutesAndStaysOffAfterARestart()
	{
		StartMainScene("tap SettingsDugme", "wait 0.3", "tap ZvuciDugme", "tap NotifikacijeDugme", "wait 0.2");
		Assert.Equal("2", Host.Pref("MuzikaOn"));
		Assert.Equal("2", Host.Pref("NotificationOn"));
		Assert.Equal(0f, AudioListener.volume);
		Run("quit");
		Start(Intro);
		Run("tap SettingsDugme", "wait 0.3");
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(Active("CheckMuzika"));
		Assert.False(Active("CheckNotif"));
	}

	[Fact]
	public void ChoosingALanguageReloadsEveryText()
	{
		StartMainScene("tap SettingsDugme", "wait 0.3", "tap JezikDugme", "wait 0.3", "tap JezikDugme14");
		xmlParser xml = Host.Named("xmlParser").GetComponent<xmlParser>();
		Assert.Equal("Tajlandski", Host.Pref("jezik"));
		Assert.All(xml.Tekstovi, t => Assert.Same(xml.taiFont, t.font));
		Run("tap JezikDugme6", "tap xDugme", "wait 0.2");
		Assert.Equal("Arapski", Host.Pref("jezik"));
		Assert.All(xml.Tekstovi, t => Assert.Same(xml.ObicanFont, t.font));
		Assert.Equal("20", Host.Named("Natpis").GetComponent<TextMesh>().text);
		Assert.Equal("العربية", Host.Named("ImeJezika").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void SignUpRefusesABadEmailThenTheServerStoresTheGoodOneAndPays()
	{
		int port = FreePort();
		string file = Path.Combine(data, "subscribers.txt");
		using Process server = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "MailingList.dll") + " " + port + " " + file) { RedirectStandardOutput = true });
		try
		{
			server.StandardOutput.ReadLine();
			Environment.SetEnvironmentVariable("WWW_HOST_newsletter_example", "http://127.0.0.1:" + port);
			Environment.SetEnvironmentVariable("WWW_HOST_sheetsu_com", "http://127.0.0.1:" + port);
			StartMainScene(openForm);
			int coins = int.Parse(Host.Pref("brojKoina"));
			Run("tap namePolje", "type Ana", "type ana@mail", "tap SendDugme");
			Assert.True(Active("errorEmail"));
			Assert.False(File.Exists(file));
			Run("tap EmailDugme", "type ana@mail.com", "tap SendDugme");
			// While the request is out, frames keep the clock's pace: a short wait sees the answer.
			Run("wait 3");
			Assert.Equal("Ana\tana@mail.com", string.Join("\t", File.ReadAllLines(file)[0].Split('\t').Take(2)));
			Assert.Equal((coins + 200).ToString(), Host.Pref("brojKoina"));
			// The subscriber list reader, run against the same server.
			new GameObject("jsonTest", typeof(jsonTest));
			WaitFor("ana@mail.com");
			Assert.Contains("ana@mail.com", log);
		}
		finally
		{
			server.Kill();
			Environment.SetEnvironmentVariable("WWW_HOST_newsletter_example", null);
			Environment.SetEnvironmentVariable("WWW_HOST_sheetsu_com", null);
		}
	}

	[Fact]
	public void AFailedSignUpGivesNoCoinsAndFreesTheForm()
	{
		Environment.SetEnvironmentVariable("WWW_HOST_newsletter_example", "http://127.0.0.1:" + FreePort());
		try
		{
			StartMainScene(openForm);
			string coins = Host.Pref("brojKoina");
			Run("tap namePolje", "type Ana", "type ana@mail.com", "tap SendDugme");
			Assert.False(Host.Named("namePolje").GetComponent<UnityEngine.UI.InputField>().enabled);
			WaitFor("NIJE Uspeno Subscribovao");
			Assert.True(Host.Named("namePolje").GetComponent<UnityEngine.UI.InputField>().enabled);
			Assert.Equal(coins, Host.Pref("brojKoina"));
		}
		finally { Environment.SetEnvironmentVariable("WWW_HOST_newsletter_example", null); }
	}

	[Fact]
	public void PhotosAreTakenBrowsedDeletedAndShared()
	{
		string folder = Path.Combine(data, "MyTalkingPanda");
		StartMainScene("send Komunikacija PodesavamAkoImaInstalirane Twitter", "tap ScreenshotDugme", "wait 1", "tap xDugme", "wait 0.3", "tap KuhinjaSobaDugme", "wait 0.3", "tap ScreenshotDugme", "wait 1");
		Assert.Equal(new[] { "Photo01.png", "Photo02.png" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
		// Only the apps the phone has get a share button; the shown ones take equal thirds of the width.
		Assert.False(Active("InstagramDugme"));
		Camera hud = Engine.All<Camera>().First(c => c.name == "HudCamera");
		float levo = hud.ScreenToWorldPoint(Vector3.zero).x, trecina = (hud.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x - levo) / 3f;
		string[] dole = { "DefaultDugme", "TwitterDugme", "DeleteDugme" };
		for (int i = 0; i < 3; i++) Assert.Equal(levo + trecina * (i + 0.5f), Host.Named(dole[i]).transform.position.x, 3);
		Assert.Equal((byte)0x89, File.ReadAllBytes(Path.Combine(folder, "Photo01.png"))[0]);
		// Browsing and deleting free the pictures that they replace on the two quads.
		ShareSlikeEkran galerija = Host.Named("7ShareSlikeEkran").GetComponent<ShareSlikeEkran>();
		Texture[] prikazane = { galerija.matGlavni.mainTexture, galerija.matGlavni2.mainTexture };
		Assert.All(prikazane, t => Assert.True(t));
		Run("tap StrelicaLevoDugme", "tap DeleteDugme", "tap DefaultDugme", "wait 0.6");
		Assert.All(prikazane, t => Assert.False(t));
		Assert.Equal(new[] { "Photo02.png" }, Directory.GetFiles(folder).Select(Path.GetFileName));
		Assert.Contains(AndroidJavaObject.calls, c => c.method == "ShareSlikeDefault" && (string)c.args[0] == Path.Combine(folder, "Photo02.png"));
		// The last photo deleted: the empty gallery closes back to the room.
		Run("tap DeleteDugme");
		Assert.False(Active("7ShareSlikeEkran"));
		Assert.True(Active("1SobaKuhinja2d"));
	}

	[Fact]
	public void ACloudSaveIsLoadedBackIntoThePreferences()
	{
		StartMainScene("tap SettingsDugme", "wait 0.3", "tap SignInDugme", "tap SaveDugme", "tap ZvuciDugme", "tap JezikDugme", "tap JezikDugme1", "tap xDugme", "wait 0.2");
		Assert.Equal("2", Host.Pref("MuzikaOn"));
		Assert.Equal("Francuski", Host.Pref("jezik"));
		Assert.True(Active("LoadDugme"));
		Run("tap LoadDugme", "wait 0.2");
		Assert.Equal("1", Host.Pref("MuzikaOn"));
		Assert.Equal("Kineski", Host.Pref("jezik"));
		// The scene loads again with the loaded progress.
		Run("wait 1", "tap SettingsDugme", "wait 0.3");
		Assert.True(Active("CheckMuzika"));
		Assert.Equal("CHINA", Host.Named("ImeJezika").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void SigningInFromTheLoginDialogOffersTheCloudSaveOrSaysThereIsNone()
	{
		// Nothing in the scripts opens the login dialog, and its Start closes it the first time: it is opened twice, as the router would.
		string[] login = { "send KontrolaProtokaKrozEkrane UpaliLoadGameEkran", "wait 0.1", "send KontrolaProtokaKrozEkrane UpaliLoadGameEkran", "wait 0.1", "tap SignInDugme", "wait 0.1" };
		StartMainScene(login);
		Assert.True(Active("ErrorDijalog"));
		// Its OK goes back to the rooms through the loader of the scene.
		Run("tap OkDugme", "wait 1");
		Assert.True(Active("0.DnevnaSoba2D"));
		Run("send KontrolaProtokaKrozEkrane UpaliSettings", "wait 0.3", "tap SaveDugme", "tap ZvuciDugme");
		Run(login);
		Assert.True(Active("DoYouWishToLoadDijalog"));
		Run("tap LoadDugme", "wait 0.2");
		Assert.Equal("1", Host.Pref("MuzikaOn"));
	}
}
