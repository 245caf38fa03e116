// Scene 1's four decor screens (rooms 4 to 7): their tabs and buttons, the room surfaces whose materials they retexture, and the consoles, fridges, windows, lamps and beds they switch, real in the room and shown in the decor view.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void Scene1Decor()
	{
		GameObject[] s3 = Glavna.sobe3D;
		DecorDnevnaSoba dn = Engine.All<DecorDnevnaSoba>()[0];
		UkrasiEkran(dn, "ZidDuggme", "PodDuggme", "TepihDuggme", "KonzolaGamesDuggme", "KonzolaVezbanjeDuggme");
		dn.brojNotifTXTZid = UkrasBroj(dn.notifZid); dn.brojNotifTXTPod = UkrasBroj(dn.notifPod); dn.brojNotifTXTTepih = UkrasBroj(dn.notifTepih);
		dn.brojNotifTXTKonzolaGames = UkrasBroj(dn.notifKonzolaGames); dn.brojNotifTXTKonzolaVezbanje = UkrasBroj(dn.notifKonzolaVezbanje);
		dn.ZidMat = UkrasPovrsina(s3[0], "ZidDnevna"); dn.PodoviMat = UkrasPovrsina(s3[0], "PodDnevna"); dn.TepihMat = UkrasPovrsina(s3[0], "TepihDnevna");
		dn.dodaciZaZidove = Build.Children(s3[0], "DodatakZidu", 10, false);
		dn.KonzoleGamesPrave = Build.Children(s3[0], "KonzolaGames", 7, false); dn.KonzoleGamesDress = Build.Children(s3[4], "KonzolaGamesDress", 7, false);
		dn.KonzoleVezbanjePrave = Build.Children(s3[0], "KonzolaVezbanje", 7, false); dn.KonzoleVezbanjeDress = Build.Children(s3[4], "KonzolaVezbanjeDress", 7, false);

		DecorKuhinjaSoba ku = Engine.All<DecorKuhinjaSoba>()[0];
		UkrasiEkran(ku, "ZidDuggme", "StoDuggme", "FriziderDuggme", "ProzorDuggme");
		ku.ZidMat = UkrasPovrsina(s3[1], "ZidKuhinja"); ku.StoMat = UkrasPovrsina(s3[1], "StoljnjakKuhinja");
		ku.FrizideriPravi = Build.Children(s3[1], "Frizider", 10, false); ku.FrizideriDress = Build.Children(s3[5], "FriziderDress", 10, false);
		ku.ProzoriPravi = Build.Children(s3[1], "Prozor", 7, false); ku.ProzoriDress = Build.Children(s3[5], "ProzorDress", 7, false);

		DecorKupatiloSoba kp = Engine.All<DecorKupatiloSoba>()[0];
		UkrasiEkran(kp, "ZidDuggme", "PodDuggme", "TepihDuggme", "ZavesaDuggme", "OgledaloDuggme");
		kp.ZidMat = UkrasPovrsina(s3[2], "ZidKupatilo"); kp.StakloZidMat = UkrasPovrsina(s3[2], "StakloZidKupatilo"); kp.PodoviMat = UkrasPovrsina(s3[2], "PodKupatilo");
		kp.ZidPlociceMat = UkrasPovrsina(s3[2], "PlociceKupatilo"); kp.StakloPlociceMat = UkrasPovrsina(s3[2], "StakloPlociceKupatilo");
		kp.TepihMat = UkrasPovrsina(s3[2], "TepihKupatilo"); kp.ZavesaMat = UkrasPovrsina(s3[2], "ZavesaKupatilo"); kp.OgledaloMat = UkrasPovrsina(s3[2], "OgledaloKupatilo");
		// One frame colour per mirror in the level table.
		kp.bojeOgledala = Enumerable.Range(0, 12).Select(i => new Color(1f, i / 12f, 1f - i / 12f, 1f)).ToArray();

		DecorSpavacaSoba sp = Engine.All<DecorSpavacaSoba>()[0];
		UkrasiEkran(sp, "ZidDuggme", "PosteljinaDuggme", "LampaDuggme", "KrevetDuggme");
		sp.ZidMat = UkrasPovrsina(s3[3], "ZidSpavaca"); sp.PosteljinaMat = UkrasPovrsina(s3[3], "PosteljinaSpavaca");
		sp.LampePravi = Build.Children(s3[3], "Lampa", 12, false); sp.LampeDress = Build.Children(s3[7], "LampaDress", 12, false);
		sp.KrevetiPravi = Build.Children(s3[3], "Krevet", 11, false); sp.KrevetiDress = Build.Children(s3[7], "KrevetDress", 11, false);

		// As the scene holds them, the decor screens start on: each puts the saved choices on the room's materials and objects, and the router's Start hides them.
		for (int i = 4; i <= 7; i++) Glavna.sobe2D[i].SetActive(true);
	}

	/// <summary>
	/// What the dress-up and decor screens share (the frame gave them their new-items badges): category tabs, each with the
	/// blue highlight two levels down, whose grandparent the screen animates; the arrows, the coin button, the four action
	/// buttons (worn or applied, wear or apply, buy, locked), and the not-enough-coins dialog.
	/// </summary>
	static void UkrasiEkran(MonoBehaviour ekran, params string[] tabovi)
	{
		GameObject s = ekran.gameObject;
		System.Type t = ekran.GetType();
		GameObject[] tab = tabovi.Select(ime => Build.Button(ime, s)).ToArray();
		t.GetField("PlaviDugmici").SetValue(ekran, tab.Select(b => Build.Obj("Plavo", Build.Obj("Okvir", b), false)).ToArray());
		foreach (string ime in new[] { "StrelicaLevoDuggme", "StrelicaDesnoDuggme", "CoinsHolderDuggme" }) Build.Button(ime, s);
		t.GetField("DugmiciSelect").SetValue(ekran, new[] { Build.Obj("Izabrano", s), Build.Button("UpaljenoDuggme", s), Build.Button("OtkljucanoDuggme", s), Build.Button("ZakljucanoDuggme", s) });
		t.GetField("notEnoughtEkran").SetValue(ekran, Glavna.dijalozi[3]);
	}

	static TextMesh UkrasBroj(GameObject znacka) { return znacka.transform.GetChild(1).GetComponent<TextMesh>(); }

	/// <summary>A surface of a room (on the main camera's layer) and the material it shows, which a decor screen retextures.</summary>
	static Material UkrasPovrsina(GameObject soba3D, string ime)
	{
		MeshRenderer r = Build.Comp<MeshRenderer>(ime, soba3D);
		r.material = new Material { name = ime };
		return r.material;
	}
}
