using UnityEngine;

/// <summary>
/// The game's sounds, one AudioSource per id (the highest id used is 87, so the scene wires at
/// least 88). Nothing plays while the sound setting ("MuzikaOn", 1 = on) is off.
/// </summary>
public class KontrolaZvuka : MonoBehaviour
{
	public AudioSource[] zvuci;

	bool ZvukUkljucen()
	{
		return PlayerPrefs.GetInt("MuzikaOn", 1) == 1;
	}

	public void PustiZvuk(int broj)
	{
		if (ZvukUkljucen())
			zvuci[broj].Play();
	}

	/// <summary>
	/// Callers repeat this every frame (curtain, brushing, foam), so a sound already playing is
	/// not restarted; whether it repeats is the source's own loop setting in the scene.
	/// </summary>
	public void PustiLoop(int broj)
	{
		if (ZvukUkljucen() && !zvuci[broj].isPlaying)
			zvuci[broj].Play();
	}

	public void ZaustaviJedanZvuk(int broj)
	{
		zvuci[broj].Stop();
	}

	public void ZaustaviSveZvuke()
	{
		for (int i = 0; i < zvuci.Length; i++)
			zvuci[i].Stop();
	}
}
