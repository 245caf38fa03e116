// Scene 1's settings and the screens it opens (language, legal and support, how to play, save the pandas, sign-up, rating), and the Google Play sign-in, load and error dialogs.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void Scene1Settings()
	{
		GameObject[] ekrani = Glavna.ekrani, dijalozi = Glavna.dijalozi;
		xmlParser xml = Engine.All<xmlParser>()[0];

		SettingsEkran s = ekrani[0].GetComponent<SettingsEkran>();
		if (!s.sliderHolder) Podesavanja(s, xml);

		// The language picker: a button per language (JezikDugme0..19) holding its flag and frame, and the marker.
		JezikEkran j = ekrani[8].GetComponent<JezikEkran>();
		if (j.zastaveDrzava == null)
		{
			GameObject[] jezici = Enumerable.Range(0, 20).Select(i => Build.Button("JezikDugme" + i, ekrani[8])).ToArray();
			j.zastaveDrzava = jezici.Select(b => Build.Obj("Zastava", b, true, typeof(SpriteRenderer))).ToArray();
			j.okvirIkonica = jezici.Select(b => Build.Obj("Okvir", b, true, typeof(SpriteRenderer))).ToArray();
		}
		j.Neprovidna = Color.white;
		j.Providna = new Color(1f, 1f, 1f, 0.5f);
		Dugme("xDugme", ekrani[8]);

		foreach (string ime in new[] { "xDugmeLegalAndSupport", "ContactDugme", "PrivacyDugme", "CreditsDugme", "FAQDugme" }) Dugme(ime, ekrani[5]);
		foreach (string ime in new[] { "xDugmeHowToPlay", "TutorijalDugme" }) Dugme(ime, ekrani[1]);
		Dugme("xDugmeSavePands", ekrani[16]);
		foreach (string ime in new[] { "xDugme", "SadDugme", "NormalDugme", "HappyDugme" }) Dugme(ime, dijalozi[0]);
		foreach (string ime in new[] { "xDugme", "YesDugme", "NoDugme" }) Dugme(ime, dijalozi[1]);

		// The sign-up form: the name and email fields (tapped to type), Send and close, and the texts that xmlParserSubscribe fills.
		GameObject forma = ekrani[18];
		EmailSubscription e = forma.GetComponent<EmailSubscription>();
		if (!e.nameField) e.nameField = Polje("namePolje", forma, e, "EndEditName");
		if (!e.emailField) e.emailField = Polje("EmailDugme", forma, e, "EndEditEmail");
		foreach (string ime in new[] { "SendDugme", "xDugmeSubscribe" }) Dugme(ime, forma);
		xmlParserSubscribe xs = forma.GetComponent<xmlParserSubscribe>();
		xs.nameTXT = e.nameField;
		xs.emailTXT = e.emailField;
		if (xs.Tekstovi == null) xs.Tekstovi = Enumerable.Range(0, 12).Select(i => Build.Comp<TextMesh>("Tekst" + i, forma)).ToArray();

		// Google Play's login dialog: its load prompt and error dialog stand beside it, since it hides itself when it opens one of them.
		LoginDijalogGoogleGameServices login = ekrani[13].GetComponent<LoginDijalogGoogleGameServices>();
		Transform gplay = GameObject.Find("GooglePlay").transform;
		login.GplaySkripta = gplay;
		foreach (string ime in new[] { "xDugmeLogin", "SignInDugme" }) Dugme(ime, ekrani[13]);
		login.DoYouWishToLoadDijalog.transform.SetParent(ekrani[13].transform.parent, false);
		login.GreskaKodLogovanjaIliLoadovanja.transform.SetParent(ekrani[13].transform.parent, false);
		login.DoYouWishToLoadDijalog.GetComponent<DoYouWishToLoadDijalog>().GplaySkripta = gplay;
		foreach (string ime in new[] { "xDugmeLoad", "LoadDugme" }) Dugme(ime, login.DoYouWishToLoadDijalog);
		foreach (string ime in new[] { "xDugmeError", "OkDugme" }) Dugme(ime, login.GreskaKodLogovanjaIliLoadovanja);
		// The loader that GooglePlay copies after a cloud load in this scene: it loads the scene again, so every room shows the loaded progress.
		GPlaySkripta g = gplay.GetComponent<GPlaySkripta>();
		if (!g.LoaderGoogleGlavna || !g.LoaderGoogleGlavna.GetComponent<LoaderGlavna>())
		{
			g.LoaderGoogleGlavna = Build.Hud("LoaderGoogleGlavna", null, false);
			g.LoaderGoogleGlavna.AddComponent<LoaderGlavna>().logoi = Build.Children(g.LoaderGoogleGlavna, "Logo", 5, false);
		}
		// The load prompt and the error dialog end in the same loader: the scene comes back with its rooms. The login dialog,
		// which also closes itself on its first start (a loader there would reload the scene each time it opens), goes back to the settings.
		login.DoYouWishToLoadDijalog.GetComponent<DoYouWishToLoadDijalog>().Intro = login.GreskaKodLogovanjaIliLoadovanja.GetComponent<ErrorDijalog>().loader = g.LoaderGoogleGlavna;
		login.Intro = ekrani[0];
	}

	/// <summary>Settings: the toggles with their check marks, the links and the Google Play buttons, on the list (sliderHolder); their labels join the scene's texts.</summary>
	static void Podesavanja(SettingsEkran s, xmlParser xml)
	{
		s.sliderHolder = Build.Obj("SettingsLista", s.gameObject).transform;
		GameObject lista = s.sliderHolder.gameObject;
		string[] dugmad = { "ZvuciDugme", "WidgetDugme", "NotifikacijeDugme", "JezikDugme", "LegalAndSupportDugme", "HowToDugme", "MoreGamesDugme", "SavePandsDugme", "SignInDugme", "SaveDugme" };
		GameObject[] d = dugmad.Select(ime => Build.Button(ime, lista)).ToArray();
		s.checkMuzika = Build.Obj("CheckMuzika", d[0]);
		s.checkWidget = Build.Obj("CheckWidget", d[1]);
		s.checkNotif = Build.Obj("CheckNotif", d[2]);
		s.imeJezika = Build.Comp<TextMesh>("ImeJezika", d[3]);
		s.zastaveDrzava = Build.Children(d[3], "Zastava", 20, false);
		s.SignInDugme = d[8];
		s.SignOutDugme = Build.Button("SignOutDugme", lista, false);
		s.loadDugme = Build.Button("LoadDugme", lista, false);
		s.loadDugmeIco = Build.Obj("LoadDugmeIco", lista, false);
		TextMesh[] natpisi = d.Select(dugme => Build.Comp<TextMesh>("Natpis", dugme)).ToArray();
		xml.Tekstovi = (xml.Tekstovi ?? new TextMesh[0]).Concat(natpisi).ToArray();
		xml.brojkeZaTekstove = xml.brojkeZaTekstove.Concat(Enumerable.Range(20, natpisi.Length)).ToArray();
	}

	/// <summary>The frame's button of that name on that screen, or a new one.</summary>
	static GameObject Dugme(string ime, GameObject ekran)
	{
		Transform t = ekran.transform.Find(ime);
		return t ? t.gameObject : Build.Button(ime, ekran);
	}

	/// <summary>An input field that a tap focuses, as uGUI's event system does, with the form's handler for the end of its edit.</summary>
	static InputField Polje(string ime, GameObject roditelj, MonoBehaviour forma, string krajUnosa)
	{
		GameObject go = Build.Button(ime, roditelj);
		InputField polje = go.AddComponent<InputField>();
		FokusPolja f = go.AddComponent<FokusPolja>();
		f.polje = polje; f.forma = forma; f.krajUnosa = krajUnosa;
		return polje;
	}
}

/// <summary>What uGUI's event system does for an InputField: a tap on it opens the keyboard (if enabled), and closing the keyboard ends the edit (onEndEdit).</summary>
class FokusPolja : MonoBehaviour
{
	internal InputField polje;
	internal MonoBehaviour forma;
	internal string krajUnosa;
	bool fokus;

	void Update()
	{
		if (Input.GetMouseButtonUp(0) && polje.enabled && UnityEngine.Physics.Raycast(Glavna.hud.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, 30f) && hit.transform == transform)
			polje.ActivateInputField();
		if (fokus && !polje.isFocused) forma.SendMessage(krajUnosa);
		fokus = polje.isFocused;
	}
}
