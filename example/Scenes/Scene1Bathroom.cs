// Scene 1's bathroom (KupatiloSoba on 2SobaKupatilo2d): the curtain, the sponge and its foam, the shower and its water, the hints; and the tooth-brushing room (PranjeZubaSoba on 13SobaPranjeZuba2d) with its walls, tiles, dirt pieces and brush (KontrolaPranjaZuba).
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void Scene1Bathroom()
	{
		GameObject soba3D = Glavna.sobe3D[2];
		KupatiloSoba b = Glavna.sobe2D[2].GetComponent<KupatiloSoba>();
		// The teeth are tapped as a HUD button (KupatiloSoba.KlikNa2DObjekat "ZubiCol"), so their collider sits on the HUD layer.
		GameObject zubi = Engine.All<GameObject>().FirstOrDefault(g => g.name == "ZubiCol");
		if (zubi) zubi.layer = Build.HudLayer;
		if (!b.zavesa)
		{
			// The 3D parts the main camera's ray names: the curtain in front of the toilet (raised at y 0, lowered at -0.9), the sponge, the shower.
			b.zavesa = Build.Obj("Zavesa", soba3D, true, typeof(BoxCollider)).transform;
			b.SapunCeoTransform = Build.Obj("SapunCeo", soba3D).transform;
			b.SapunCeoTransform.localPosition = new Vector3(0.3f, -0.6f, -0.45f);
			Build.Obj("Sapunce", b.SapunCeoTransform.gameObject, true, typeof(BoxCollider));
			b.Tus = Build.Obj("Tus", soba3D, false);
			b.TusCeoTransform = Build.Obj("TusCeo", b.Tus).transform;
			b.TusCeoTransform.localPosition = new Vector3(0f, 0.3f, 0f);
			Build.Obj("TUSSS", b.TusCeoTransform.gameObject, true, typeof(BoxCollider));
			b.vodaTus = Build.Obj("VodaTus", b.TusCeoTransform.gameObject, false);
			// The foam lands on the pet's body, where the sponge foams (local x -0.32..-0.09, y -0.1..0.41): two spots there for dragging it back and forth.
			b.drzacPene = Build.Obj("DrzacPene", soba3D).transform;
			Build.Obj("PenaMesto0", soba3D).transform.localPosition = new Vector3(-0.25f, -0.05f, 0f);
			Build.Obj("PenaMesto1", soba3D).transform.localPosition = new Vector3(-0.15f, -0.02f, 0f);
			// Prefabs: the foam blobs (washed off by the shower's particles) and the water's splash, kept under a hidden holder.
			GameObject prefabi = Build.Obj("PrefabiKupatilo", soba3D, false);
			b.penaPrefab = Enumerable.Range(0, 4).Select(i => Build.Obj("Pena", prefabi, true, typeof(proveraKolizijePena), typeof(Animation), typeof(BoxCollider))).ToArray();
			foreach (GameObject p in b.penaPrefab) Build.Obj("PenaSlika", p);
			Build.Comp<proveraKolzije>("Kada", soba3D).splash = Build.Obj("Prskanje", prefabi, true, typeof(DestroyGameObject));
			b.LavaboAnim = Build.Obj("LavaboAnim", soba3D, false);
			b.PolicaAnim = Build.Obj("PolicaAnim", soba3D, false);
			b.SapunAnim = Build.Obj("SapunAnim", soba3D, false);
		}
		if (!b.Muve) b.Muve = Engine.All<KontrolaEnergija>()[0].Muve;

		// The tooth-brushing room: the shared buttons it hides (index 5 is remove-ads), its close button, the walls and tiles from the bathroom's decor, the dirt pieces, the brush that KontrolaPranjaZuba moves.
		PranjeZubaSoba pz = Glavna.sobe2D[13].GetComponent<PranjeZubaSoba>();
		if (pz.DugmiciUgasiti == null)
			pz.DugmiciUgasiti = new[] { "SettingsDugme", "SlikajSeDugme", "FreeShopDugme", "BuyShopDugme", "WatchVideosDugme", "NoAdsDugme" }.Select(ime => Glavna.zajednicko.transform.Find(ime).gameObject).ToArray();
		if (!pz.transform.Find("CloseDugme")) Build.Button("CloseDugme", pz.gameObject).transform.localPosition = new Vector3(2.3f, 4.3f, 0f);
		GameObject soba13 = Glavna.sobe3D[13];
		if (!soba13.GetComponent<PodesiPozadinePranjeZuba>())
		{
			PodesiPozadinePranjeZuba pozadine = soba13.AddComponent<PodesiPozadinePranjeZuba>();
			Material Povrsina(string ime) { MeshRenderer r = Build.Comp<MeshRenderer>(ime, soba13); r.material = new Material { name = ime }; return r.material; }
			pozadine.zidPranjeZuba = Povrsina("ZidPranjeZuba");
			pozadine.plocicePranjeZuba = Povrsina("PlocicePranjeZuba");
			pozadine.PandaMatPranjeZuba = Povrsina("PandaPranjeZuba");
			pozadine.sredinaOgledalo = Build.Obj("SredinaOgledalo", soba13);
			pozadine.GlavnaKamera = Glavna.main;
			GameObject prljavi = Build.Obj("PrljaviZubi", soba13);
			KontrolaPranjaZuba pranje = soba13.AddComponent<KontrolaPranjaZuba>();
			pranje.komadiciHrane = prljavi.AddComponent<PodesiVrednostPrljavihZuba>().komadici = Enumerable.Range(0, 10).Select(i => Build.Obj("PrljavstinaZubi" + i, prljavi, false, typeof(BoxCollider))).ToArray();
			pranje.CetkicaCelaTransform = Build.Obj("Cetkica", soba13, true, typeof(KolizijaSaStrokomNaZubima), typeof(BoxCollider)).transform;
			pranje.CetkicaCelaTransform.GetComponent<BoxCollider>().isTrigger = true;
			pranje.CetkicaCelaTransform.localPosition = new Vector3(1.5f, -2f, 0f);
			pranje.avatarPanda = soba13.transform.Find("PandaPranjeZuba").gameObject.AddComponent<Animator>();
			pranje.efekatZubi = Build.Obj("EfekatZubi", soba13, false);
		}
	}
}
