// Scene 1's photos: the gallery's two picture quads (their materials and animators) and arrows, the camera's preview, and the record button's icon.
using UnityEngine;

public static partial class Scenes
{
	static partial void Scene1Photos()
	{
		GameObject galerija = Glavna.ekrani[7];
		ShareSlikeEkran share = galerija.GetComponent<ShareSlikeEkran>();
		if (!share.slika)
		{
			share.slika = Build.Obj("Slika1", galerija, true, typeof(Animator));
			share.slika2 = Build.Obj("Slika2", galerija, true, typeof(Animator));
			share.anim1Slika = share.slika.GetComponent<Animator>();
			share.anim2Slika = share.slika2.GetComponent<Animator>();
			share.matGlavni = new Material { name = "SlikanaSlika1" };
			share.matGlavni2 = new Material { name = "SlikanaSlika2" };
		}
		if (!share.StrelicaLevo) share.StrelicaLevo = galerija.transform.Find("StrelicaLevoDugme").gameObject;
		if (!share.StrelicaDesno) share.StrelicaDesno = galerija.transform.Find("StrelicaDesnoDugme").gameObject;

		// The shot is shown on the gallery's first quad; the tooth-brushing room's close button hides while it is taken there.
		ScreenShotKontroler kamera = Engine.All<ScreenShotKontroler>()[0];
		if (!kamera.slika) kamera.slika = share.slika;
		if (!kamera.SlikanaSlika1) kamera.SlikanaSlika1 = share.matGlavni;
		if (!kamera.xDugmePranjeZuba) kamera.xDugmePranjeZuba = Glavna.sobe2D[13].transform.Find("CloseDugme").gameObject;

		EveryPlayKontrola snimanje = Engine.All<EveryPlayKontrola>()[0];
		if (!snimanje.recordIco) snimanje.recordIco = Build.Obj("RecordIkonica", snimanje.recordDugme, true, typeof(Animator)).GetComponent<Animator>();
	}
}
