using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The kitchen's food on the plates. Each object in hrane is named "Hrana" + kind + number
/// ("HranaSweet0", "HranaPotions2"). Ordinary food never runs out; potions are shown only while
/// their saved count ("kolicinaNamirnicaPotions": 0 health, 1 hungry, 2 energy, 3 size, bought in
/// the fridge) is above zero. The arrows step the row of shown items by one, wrapping around.
/// </summary>
public class KontrolaHraneNova : MonoBehaviour
{
	public GameObject[] hrane;
	/// <summary>
	/// Plate k shows the k-th item of the current window.
	/// </summary>
	public Transform[] tanjiri;

	string[] vrste = { "Drinks", "Fast", "Fruits", "Meals", "Sweet", "Veggies", "Potions" };
	const int Napitak = 6;
	int prva;

	void OnEnable()
	{
		PrikaziHrane(UcitajHrane());
	}

	JednaHrana Procitaj(string ime)
	{
		JednaHrana hrana = new JednaHrana();
		int kraj = ime.Length;
		while (char.IsDigit(ime[kraj - 1]))
			kraj--;
		hrana.tipHrane = System.Array.IndexOf(vrste, ime.Substring(5, kraj - 5));
		hrana.redniBrojHrane = int.Parse(ime.Substring(kraj));
		return hrana;
	}

	/// <summary>
	/// One entry per object, with the potions' amounts read fresh (the fridge and rewards change
	/// them while the kitchen is away).
	/// </summary>
	JednaHrana[] UcitajHrane()
	{
		int[] napici = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		JednaHrana[] sve = new JednaHrana[hrane.Length];
		for (int i = 0; i < hrane.Length; i++)
		{
			sve[i] = Procitaj(hrane[i].name);
			sve[i].idHrane = i;
			sve[i].kolicinaHrane = sve[i].tipHrane == Napitak ? napici[sve[i].redniBrojHrane] : 1;
		}
		return sve;
	}

	void PrikaziHrane(JednaHrana[] sve)
	{
		List<int> ima = new List<int>();
		for (int i = 0; i < sve.Length; i++)
		{
			hrane[i].SetActive(false);
			if (sve[i].kolicinaHrane > 0)
				ima.Add(sve[i].idHrane);
		}
		if (ima.Count == 0)
			return;
		prva = (prva % ima.Count + ima.Count) % ima.Count;
		for (int k = 0; k < tanjiri.Length && k < ima.Count; k++)
		{
			GameObject hrana = hrane[ima[(prva + k) % ima.Count]];
			hrana.transform.position = tanjiri[k].position;
			hrana.SetActive(true);
		}
	}

	/// <summary>
	/// KuhinjaSoba has already hidden the eaten object. A potion's saved count drops by one; then
	/// the plates are filled again, so ordinary food comes back and a used-up potion leaves.
	/// </summary>
	public void PojeoHranu(string imeHrane)
	{
		JednaHrana pojedena = Procitaj(imeHrane);
		JednaHrana[] sve = UcitajHrane();
		for (int i = 0; i < sve.Length; i++)
		{
			if (sve[i].JednakiSu(pojedena) && sve[i].tipHrane == Napitak)
			{
				sve[i].SmanjiKolicinuZaJedan();
				int[] napici = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
				napici[sve[i].redniBrojHrane] = sve[i].kolicinaHrane;
				PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", napici);
				break;
			}
		}
		PrikaziHrane(sve);
	}

	public void StrelicaLevo()
	{
		prva--;
		PrikaziHrane(UcitajHrane());
	}

	public void StrelicaDesno()
	{
		prva++;
		PrikaziHrane(UcitajHrane());
	}
}
