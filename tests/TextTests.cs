// Texts: scene 0's parser reads the language's file from Resources; Arabic text is shaped for display; scales keep their decimal point under any device culture.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TextTests : GameRun
{
	[Fact]
	public void TheMicrophoneScreenTakesItsTitleFromTheLanguageFile()
	{
		Start("send Komunikacija PodesiJezik Arapski", "send Komunikacija PrikaziPrviDijalog microphone");
		TextMesh title = Host.Named("MikrofonEkranAndroid").GetComponent<MikrofonEkranPrvaScenaAndroid>().titleText;
		Assert.Equal("185", title.text);
		Assert.Equal(0.5f, title.transform.localScale.x);
	}

	[Fact]
	public void ArabicTextIsJoinedAndOrderedForDisplay()
	{
		// Start gets no steps here; the label is built by hand, and one Engine.Frame is enough for
		// Fix3dTextCS to rewrite its text.
		Start();
		GameObject label = new GameObject("Label", typeof(TextMesh));
		Fix3dTextCS fix = label.AddComponent<Fix3dTextCS>();
		fix.text = "سلام 12";
		Engine.Frame();
		// meem alone, lam-alef joined to the seen before it, seen initial: read right to left; digits in Arabic-Indic.
		Assert.Equal("١٢ \uFEE1\uFEFC\uFEB3", label.GetComponent<TextMesh>().text);
	}

	/// <summary>
	/// Reads Tekstovi through dynamic, so the member is found at run time on whichever T is given;
	/// the first live T and its first TextMesh are used.
	/// </summary>
	static float Scale<T>() where T : MonoBehaviour { TextMesh[] texts = ((dynamic)Engine.All<T>()[0]).Tekstovi; return texts[0].transform.localScale.x; }

	[Fact]
	public void ScalesWrittenWithADecimalPointHoldOnADeviceThatWritesADecimalComma()
	{
		// Both cultures are kept so the finally block can put them back.
		CultureInfo culture = CultureInfo.CurrentCulture, uiCulture = CultureInfo.CurrentUICulture;
		string[] files = new[] { "Interfejs", "MiniIgrice", "Subscription" }.Select(d => Path.Combine(AppContext.BaseDirectory, "Resources", "Lokalizacija", d, "Nemacki.xml")).ToArray();
		string[] texts = files.Select(File.ReadAllText).ToArray();
		try
		{
			CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
			// Every s="1" becomes s="0.5". Under de-DE, a culture-bound float.Parse reads "0.5" as
			// 5, so each 0.5 assertion below shows the scale is parsed with a decimal point.
			for (int i = 0; i < files.Length; i++) File.WriteAllText(files[i], texts[i].Replace("s=\"1\"", "s=\"0.5\""));
			Start("send Komunikacija PodesiJezik Nemacki", "send Komunikacija UpaliIgru x", "send Komunikacija ImaPermisiju microphone");
			Run(Intro);
			Assert.Equal(0.5f, Scale<xmlParserTut>());
			Run("quit");
			// The second launch passes the intro, reports a connection and opens the subscription
			// screen, which is read by xmlParserSubscribe.
			StartThroughIntro("wait 1", "send Komunikacija ProverioNet ima", "send KontrolaProtokaKrozEkrane UpaliSubscribeEkran", "wait 0.5");
			Assert.Equal(0.5f, Scale<xmlParserSubscribe>());
			// Each mini game scene is loaded by name and given 0.1 s for its parser to apply the
			// scales.
			Application.LoadLevel("3.Flappy");
			Run("wait 0.1");
			Assert.Equal(0.5f, Scale<XMLMini>());
			Application.LoadLevel("7.WatchOut");
			Run("wait 0.1");
			Assert.Equal(0.5f, Scale<XMLWatchOut>());
			Application.LoadLevel("10.TapTheColor");
			Run("wait 0.1");
			Assert.Equal(0.5f, Scale<XMLTapTheColor>());
			Assert.Equal(0.5f, MiniGameTests.TextLoader<IksOksXML>(9)[0].transform.localScale.x);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
			CultureInfo.CurrentUICulture = uiCulture;
			// The original texts are written back even when an assertion fails, so later tests
			// read the files unchanged.
			for (int i = 0; i < files.Length; i++) File.WriteAllText(files[i], texts[i]);
		}
	}
}
