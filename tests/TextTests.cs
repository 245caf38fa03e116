// Texts: scene 0's parser reads the language's file from Resources; Arabic text is shaped for display.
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
		Start();
		GameObject label = new GameObject("Label", typeof(TextMesh));
		Fix3dTextCS fix = label.AddComponent<Fix3dTextCS>();
		fix.text = "سلام 12";
		Engine.Frame();
		// meem alone, lam-alef joined to the seen before it, seen initial: read right to left; digits in Arabic-Indic.
		Assert.Equal("١٢ \uFEE1\uFEFC\uFEB3", label.GetComponent<TextMesh>().text);
	}
}
