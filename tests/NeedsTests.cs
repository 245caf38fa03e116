// The pet's needs and ears in the main scene: it repeats what it hears, energies fall while the game is closed, reminders never come at night.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class NeedsTests : GameRun
{

	GameObject Ears() { return Host.Named("ObjekatZaSlushanje"); }

	void WaitUntilListening()
	{
		for (int i = 0; i < 100 && !Ears().activeSelf; i++) Run("wait 0.1");
		Assert.True(Ears().activeSelf);
	}

	[Fact]
	public void ThePetRepeatsSpeechInAHigherVoiceAndSilenceEndsTheListening()
	{
		StartMainScene("send Komunikacija ImaPermisiju microphone");
		WaitUntilListening();
		Run("wait 3.2");
		Assert.False(Ears().activeSelf);
		Assert.False(Logged("Snimio je"));

		// Half a second of a 300 Hz tone with its overtone, spoken into the microphone while the pet listens.
		float[] speech = Enumerable.Range(0, 11025).Select(i => 0.3f * (float)(Math.Sin(i * 0.0855 + 0.4) + 0.5 * Math.Sin(i * 0.171))).ToArray();
		WaitUntilListening();
		Microphone.Feed(speech, 22050);
		Run("wait 1.5");
		AudioSource voice = Ears().GetComponent<MicControlC>().glas;
		Assert.True(voice.isPlaying);
		Assert.True(voice.pitch > 1f);
		Assert.Equal(66, Host.Named("Panda").GetComponent<Animator>().GetInteger("BrojAnimacije"));
		float[] heard = new float[voice.clip.samples];
		voice.clip.GetData(heard, 0);
		int start = Array.FindIndex(heard, s => s != 0f);
		Assert.Equal(speech, heard.Skip(start).Take(speech.Length));
		Assert.InRange(voice.clip.length, 0.5f, 0.8f);
		Run("wait 1");
		Assert.True(Logged("zavrshava"));
		Assert.False(Ears().activeSelf);
	}

	[Fact]
	public void EnergiesFallByTheTimeTheGameWasClosed()
	{
		StartMainScene("quit");
		foreach (string room in new[] { "EnergijaSobaIgra", "EnergijaKuhinja", "EnergijaKupatilo", "EnergijaSpavacaSoba" }) PlayerPrefs.SetInt(room, 100);
		PlayerPrefs.SetInt("trenutnaVrednostZdravlja", 24);
		PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddMinutes(-20).ToBinary().ToString());
		PlayerPrefs.Save();

		Start(Intro);
		KontrolaEnergija energy = Engine.All<KontrolaEnergija>()[0];
		// 1200 s away at 20 s a point: 60 points off each room, and no whole hour off health.
		Assert.Equal(40, energy.VratiEnergijuKuhinja());
		Assert.Equal(40, energy.VratiEnergijuSpavaca());
		Assert.Equal(40, energy.VratiEnergijuDnevna());
		Run("wait 2");
		Assert.Equal("40%", Host.Named("KuhinjaSobaDugme").GetComponent<DugmeSoba>().energijaText.text);
		Assert.False(KontrolaEnergija.bolestanJe);
	}

	[Fact]
	public void AReminderDueAtNightComesAtNineTheNextMorning()
	{
		StartMainScene();
		// The last reminder already fired; the next may not come before 23:30 two days on, which is night.
		DateTime block = DateTime.Today.AddDays(2).AddHours(23.5);
		PlayerPrefs.SetString("ZabranaNotifikacije", block.ToBinary().ToString());
		PlayerPrefs.SetString("VremeNotifikacije", DateTime.Now.AddHours(-1).ToBinary().ToString());
		int before = AndroidJavaObject.calls.Count;

		Run("pause");
		var reminders = AndroidJavaObject.calls.Skip(before).Where(c => c.method == "NotifikacijaStandardna" && (int)c.args[1] == 100).ToList();
		DateTime due = DateTime.Now.AddSeconds((int)Assert.Single(reminders).args[2]);
		Assert.Equal(block.Date.AddDays(1).AddHours(9.5), due, TimeSpan.FromMinutes(1));
	}
}
