// Scene 0: Komunikacija (kept across loads), the intro and its loaders, the microphone screens, the native ad, SoftwareCheck.
using UnityEngine;

public static partial class Scenes
{
	static void Scene0()
	{
		Camera hud = Build.Camera("HudCamera", true);
		Build.Camera("Main Camera", false);
		Komunikacija kom = Build.Comp<Komunikacija>("Komunikacija");
		kom.xmlObjekat = Build.Obj("xmlObjekat", null, false, typeof(xmlParserPrvaScena));

		GameObject ui = Build.Hud("Intro");
		LoaderIntro intro = Build.Comp<LoaderIntro>("loaderIntro", ui, false);
		intro.kom = kom;
		intro.HudCamera = hud;
		intro.logoi = Build.Children(intro.gameObject, "Logo", 5, false);
		kom.loaderIntro = intro.gameObject;
		kom.loadeCeo = Build.Obj("LoaderCeo", intro.gameObject);
		intro.loader_bar = Build.Obj("LoaderBar", kom.loadeCeo).transform;
		kom.continueDugme = Build.Button("ContinueDugme", intro.gameObject, false);

		LoaderTut tut = Build.Comp<LoaderTut>("loaderTutorijal", ui, false);
		tut.logoi = Build.Children(tut.gameObject, "Logo", 5, false);
		kom.loaderTutorijal = tut.gameObject;
		// The main loader sits under Komunikacija, which is kept: after scene 1 loads it tells GooglePlay and then destroys itself.
		LoaderGlavna glavna = Build.Comp<LoaderGlavna>("loaderGlavnaScena", kom.gameObject, false);
		glavna.logoi = Build.Children(glavna.gameObject, "Logo", 5, false);
		kom.loaderGlavnaScena = glavna.gameObject;
		Loader loader = Build.Comp<Loader>("Loader", ui, false);
		loader.logoi = Build.Children(loader.gameObject, "Logo", 5, false);

		// The microphone screens come before the intro: their OK and X turn the intro's loader on.
		MikrofonEkranPrvaScenaAndroid mic = Build.Comp<MikrofonEkranPrvaScenaAndroid>("MikrofonEkranAndroid", ui, false);
		mic.hudCamera = hud;
		mic.loader = intro.gameObject;
		mic.xmlParser = kom.xmlObjekat.GetComponent<xmlParserPrvaScena>();
		kom.mikrofonEkranAndroid = mic.gameObject;
		MikrofonEkranPrvaScenaAndroid2 mic2 = Build.Comp<MikrofonEkranPrvaScenaAndroid2>("MikrofonEkranAndroid2", ui, false);
		mic2.hudCamera = hud;
		mic2.loader = intro.gameObject;
		kom.mikrofonEkranAndroid2 = mic2.gameObject;
		foreach (GameObject screen in new[] { mic.gameObject, mic2.gameObject })
		{
			Build.Button("OkDugme", screen);
			Build.Button("xDugme", screen);
		}

		// The native ad loader and its full-screen ad stay with Komunikacija across loads: any scene's interstitial may show it.
		Build.Comp<AdMobNativeAd>("AdMobNativeAd");
		native_ad_calculations ad = Build.Comp<native_ad_calculations>("NativeAdReklama", Build.Hud("NativeAd", kom.gameObject), false);
		ad.NativeAdCamera = Build.Camera("NativeAdCamera", true);
		ad.NativeAdCamera.transform.SetParent(ad.transform, false);
		ad.canvasRect = Build.Comp<RectTransform>("Canvas", ad.gameObject);
		ad.canvasRect.sizeDelta = new Vector2(Screen.width, Screen.height);
		ad.ctaButton = Build.Button("ctaButton", ad.gameObject);
		ad.iconButton = Build.Button("iconButton", ad.gameObject);
		ad.adChoiceButton = Build.Button("adChoiceButton", ad.gameObject);
		kom.nativeAdReklama = ad.gameObject;
		kom.saljiSkor = Build.Comp<GPlaySkripta>("GooglePlay");
		kom.saljiSkor.kom = kom;
		SoftwareCheck check = Build.Comp<SoftwareCheck>("SofrwareCheck", ui);
		check.HudCamera = hud;
		check.dijalogSlideAnim = Build.Comp<Animator>("UpdateDijalog", check.gameObject);
		Build.Button("xDugmeUpdate", check.dijalogSlideAnim.gameObject);
		Build.Button("DugmeUpdateGame", check.dijalogSlideAnim.gameObject);
	}
}
