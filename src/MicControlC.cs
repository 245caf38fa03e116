using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The pet's ears, on the same object as slusanjeIsmaranje, which it answers by SendMessage:
/// ProveriSlushanje listens for someone to speak (ProverioSlushanje(bool)); Snimaj records until
/// the speaker stops, then plays the recording back in the pet's voice and reports the playback
/// length (Pushtam(seconds)).
/// </summary>
public class MicControlC : MonoBehaviour
{
	public AudioSource glas;
	public float pragGlasnoce = 0.02f;   // RMS of a frame's samples above this is speech
	public float vremeSlusanja = 3f;     // how long to wait for someone to speak
	public float tisinaZaKraj = 0.8f;    // silence after speech that ends the recording
	public float maxSnimanje = 8f;       // the longest recording
	public float visinaGlasa = 1.7f;     // playback pitch
	public int frekvencija = 22050;

	AudioClip mikrofon;
	int procitano, pocetakGovora, krajGovora;

	public void ProveriSlushanje()
	{
		StartCoroutine(Slusaj());
	}

	public void Snimaj()
	{
		StartCoroutine(Snimanje());
	}

	IEnumerator Slusaj()
	{
		mikrofon = Microphone.Start(null, false, Mathf.CeilToInt(vremeSlusanja + maxSnimanje + tisinaZaKraj) + 1, frekvencija);
		procitano = 0;
		float kraj = Time.time + vremeSlusanja;
		while (Time.time < kraj)
		{
			yield return null;
			int od = procitano;
			if (Glasno())
			{
				// A tenth of a second before the first loud frame keeps the start of the word.
				pocetakGovora = Math.Max(0, od - mikrofon.frequency / 10);
				SendMessage("ProverioSlushanje", true);
				yield break;
			}
		}
		Microphone.End(null);
		SendMessage("ProverioSlushanje", false);
	}

	/// <summary>
	/// Whether the samples recorded since the last look are speech; a loud stretch moves
	/// krajGovora to its end.
	/// </summary>
	bool Glasno()
	{
		int poz = Microphone.GetPosition(null);
		if (poz <= procitano)
			return false;
		float[] uzorci = new float[(poz - procitano) * mikrofon.channels];
		mikrofon.GetData(uzorci, procitano);
		procitano = poz;
		float zbir = 0f;
		for (int i = 0; i < uzorci.Length; i++)
			zbir += uzorci[i] * uzorci[i];
		if (Math.Sqrt(zbir / uzorci.Length) <= pragGlasnoce)
			return false;
		krajGovora = poz;
		return true;
	}

	IEnumerator Snimanje()
	{
		float poslednjiGlas = Time.time;
		while (Microphone.IsRecording(null) && Time.time - poslednjiGlas < tisinaZaKraj && procitano - pocetakGovora < maxSnimanje * mikrofon.frequency)
		{
			yield return null;
			if (Glasno())
				poslednjiGlas = Time.time;
		}
		Microphone.End(null);

		// From just before the first loud frame to a tenth of a second after the last.
		int duzina = Math.Min(krajGovora + mikrofon.frequency / 10, procitano) - pocetakGovora;
		float[] podaci = new float[duzina * mikrofon.channels];
		mikrofon.GetData(podaci, pocetakGovora);
		AudioClip snimak = AudioClip.Create("snimak", duzina, mikrofon.channels, mikrofon.frequency, false);
		snimak.SetData(podaci, 0);
		glas.clip = snimak;
		glas.loop = false;
		glas.pitch = visinaGlasa;
		glas.Play();
		SendMessage("Pushtam", snimak.length / visinaGlasa);
	}

	void OnDisable()
	{
		if (Microphone.IsRecording(null))
			Microphone.End(null);
		glas.Stop();
	}
}
