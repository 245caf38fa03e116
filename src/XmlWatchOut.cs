/*
 * Localises the minigame's text meshes on every enable. It loads the XML for the saved language
 * from Resources, picks the fonts, then fills each text and its scale from chosen child nodes of
 * the root. Thai gets its own font and material, other languages get the ordinary ones back, and
 * Arabic text is reshaped after all texts are set.
 */
using UnityEngine;
using System.Xml;

public class XMLWatchOut : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;
	public TextMesh[] Tekstovi;
	private TextAsset aset;
	private int brojPom;
	/// <summary>
	/// Root child indexes read into Tekstovi in order. For example, Tekstovi[4] takes node 16, so
	/// Tekstovi needs at least eight entries.
	/// </summary>
	private int[] brojkeZaTekstove = new int[] {0,1,2,3, 16, 17, 18, 15};
	/// <summary>
	/// Tells VratiObicanFont that the Thai font was in use; it is cleared there.
	/// </summary>
	private bool BioTaiJezik;

	string[] ImenaLok = new string[] {"Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski",
		"Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski",
		"Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski"}; 


	void Update()
	{
	}
	
	void OnEnable ()
	{
		PromeniJezik();
	}
	
	public void PromeniJezik()
	{
		// With no saved language, the English file is loaded.
		string jezik = PlayerPrefs.GetString("jezik", ("Engleski"));
		float skala = 1f;
		Vector3 Velicina = new Vector3(1f, 1f, 1f);
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + jezik);
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(aset.ToString());
		XmlNode root = doc.FirstChild;
		if(jezik == "Tajlandski")
		{
			PromeniFontZaTai();
			BioTaiJezik = true;
		}
		else if(jezik != "Tajlandski")
		{
			VratiObicanFont();
		}

		// A scale attribute of 1.2, for example, sets localScale to (1.2, 1.2, 1.2).
		for(int i = 0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].text = root.ChildNodes[brojkeZaTekstove[i]].InnerText;
			// The first attribute of each node is its text scale, written with a decimal point
			// whatever the device culture.
			skala = float.Parse(root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			Velicina.x = skala;
			Velicina.y = skala; 
			Velicina.z = skala;
			Tekstovi[i].transform.localScale = Velicina;
		}

		// Runs last, because it rewrites the texts that were just filled.
		if(jezik == "Arapski")
		{
			SrediArapskiObicni();
		}
	}
	
	void PromeniFontZaTai()
	{
		for(int i = 0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}
	
	void VratiObicanFont()
	{
		for(int i = 0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
			if(BioTaiJezik)
			{
			}
		}
		if(BioTaiJezik)
		{
			BioTaiJezik = false;
		}
	}
	
	void SrediArapskiObicni()
	{
		for(int i = 0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
		}
	}
}
