// Scene 1's mini games menu (MiniGamesEkran on 4MiniGamesEkran): the list that scrolls, a button a game (Igra1..Igra10 in the app, 11 and 12 other apps), its coin counter; and the small scripts that the main scene's objects carry.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void Scene1MiniGames()
	{
		// The list: one game under the other, 1.2 apart; dragging up by up to 7 brings the last ones on screen.
		MiniGamesEkran meni = Engine.All<MiniGamesEkran>()[0];
		if (!meni.sliderHolder)
		{
			meni.sliderHolder = Build.Obj("SliderHolder", meni.gameObject).transform;
			for (int i = 1; i <= 12; i++) Build.Button("Igra" + i, meni.sliderHolder.gameObject).transform.localPosition = new Vector3(0f, 4.6f - 1.2f * i, 0f);
		}
		if (!meni.transform.Find("CoinsHolderDugme")) Novcanik(meni.gameObject);

		// The speech bubbles hide themselves after a while, and while one shows the pee hint waits.
		foreach (GameObject b in Engine.All<KontrolaBubbles>()[0].bubbles) if (!b.GetComponent<UgasiGameObjekatNaVreme>()) b.AddComponent<UgasiGameObjekatNaVreme>().vreme = 3f;
		// The shared coin count draws over the HUD's sprites.
		GameObject broj = Glavna.zajednicko.transform.Find("CoinsHolderDugme/BrojCoina").gameObject;
		if (!broj.GetComponent<TextLayer>()) { if (!broj.GetComponent<Renderer>()) broj.AddComponent<MeshRenderer>(); broj.AddComponent<TextLayer>().sortingOrder = 10; }
		// The stars that follow a room's coin: prefabs kept out of play under a hidden holder, their copies (made at the root) destroy themselves.
		GameObject prefabi = Build.Obj("PrefabiZvezdica", null, false);
		foreach (GameObject z in new[] { Engine.All<SviranjeKlaviraSoba>()[0].zvezdiceEfekat, Engine.All<SlushanjeMuzikeSoba>()[0].zvezdiceEfekat, Engine.All<PapirKamenMakazeSoba>()[0].ZvezdiceNovcic, Engine.All<TeretanaSoba>()[0].ZvezdiceNovcic })
			if (z && !z.GetComponent<DestroyGameObject>()) { z.AddComponent<DestroyGameObject>(); z.transform.SetParent(prefabi.transform, false); z.SetActive(true); }
		GameObject slikanje = Engine.All<ScreenShotKontroler>()[0].gameObject;
		if (!slikanje.GetComponent<ScreenShot>()) slikanje.AddComponent<ScreenShot>();
	}
}
