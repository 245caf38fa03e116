// Scene 1's kitchen (KuhinjaSoba on 1SobaKuhinja2d): the food on three plates with their arrows, and the fridge's potion shop (Frizider7Potions on 9FrizideEkran) with its shelf, basket and prices.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void Scene1Kitchen()
	{
		GameObject soba = Glavna.sobe2D[1];
		KuhinjaSoba k = soba.GetComponent<KuhinjaSoba>();
		// The food, by kind and number as KontrolaHraneNova reads the names; the potions show while bought ones are left.
		string[] vrste = { "Drinks", "Fast", "Fruits", "Meals", "Sweet", "Veggies", "Potions" };
		int[] koliko = { 7, 4, 2, 5, 2, 2, 4 };
		if (!soba.transform.Find("KontrolaHrane"))
		{
			KontrolaHraneNova hrana = Build.Comp<KontrolaHraneNova>("KontrolaHrane", soba);
			hrana.hrane = vrste.SelectMany((v, i) => Enumerable.Range(0, koliko[i]).Select(n => Build.Button("Hrana" + v + n, hrana.gameObject, false))).ToArray();
			GameObject[] tanjiri = Build.Children(soba, "Tanjir", 3);
			for (int i = 0; i < tanjiri.Length; i++) { tanjiri[i].AddComponent<Animator>(); tanjiri[i].transform.localPosition = new Vector3(-1.5f + 1.5f * i, -3.5f, 0f); }
			hrana.tanjiri = tanjiri.Select(t => t.transform).ToArray();
			k.tanjiriAnim = tanjiri.Select(t => t.GetComponent<Animator>()).ToArray();
		}
		foreach (string ime in new[] { "StrelicaLevoDugme", "StrelicaDesnoDugme" })
			if (!soba.transform.Find(ime)) Build.Button(ime, soba).transform.localPosition = new Vector3(ime.Contains("Levo") ? -2.4f : 2.4f, -3.5f, 0f);
		if (!k.efekatHrana) k.efekatHrana = Build.Obj("EfekatHrana", soba, false);

		// The fridge: Hrana0..3 buy the potions (health, hungry, energy, size); a bought one drops from its shelf into the basket.
		GameObject frizider = Glavna.ekrani[9];
		Frizider7Potions f = frizider.GetComponent<Frizider7Potions>();
		if (!frizider.transform.Find("xDugme")) Build.Button("xDugme", frizider).transform.localPosition = new Vector3(2.3f, 4.3f, 0f);
		if (f.hraneZaPozicije == null)
		{
			GameObject[] dugmad = Enumerable.Range(0, 4).Select(i => Build.Button("Hrana" + i, frizider)).ToArray();
			for (int i = 0; i < 4; i++) dugmad[i].transform.localPosition = new Vector3(i % 2 == 0 ? -1f : 1f, i < 2 ? 2f : 0f, 0f);
			f.hraneZaPozicije = dugmad.Select(d => d.transform).ToArray();
			f.ceneProizvoda = dugmad.Select(d => Build.Comp<TextMesh>("Cena", d)).ToArray();
			f.ceneProizvodaIza = dugmad.Select(d => Build.Comp<TextMesh>("CenaIza", d)).ToArray();
			// The prefabs that fall: kept under a hidden holder, so only their copies are in play.
			GameObject prefabi = Build.Obj("NapiciKojiPadaju", frizider, false);
			f.hraneKojePadaju = Enumerable.Range(0, 4).Select(i => Build.Obj("Hrana" + i, prefabi, true, typeof(PadajPotion))).ToArray();
		}
		if (!f.holderZaKupljenuHranu) f.holderZaKupljenuHranu = Build.Comp<HolderKorpa>("Korpa", frizider).transform;
		if (!f.notCoinsDijalog) f.notCoinsDijalog = Glavna.dijalozi[3];
	}
}
