/*
 * Fills the Tekstovi meshes with localized text each time the object is enabled. The language
 * comes from PlayerPrefs "jezik" (default "Engleski") and selects an XML asset under
 * Resources/Lokalizacija/MiniIgrice. Thai switches the mapped texts to the Thai font and material,
 * while other languages restore the normal ones. Arabic text is passed through ArabicFixer after
 * it is loaded.
 */
using ArabicSupport;
using System.Xml;
using UnityEngine;

public class XMLTapTheColor : MonoBehaviour
{

	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;
	public TextMesh[] Tekstovi;
	//-----------------------------sve tekstove mestS
	string[] ImenaLok = {"Engleski","Francuski","Spanski","Ruski","Portugalski",
		"Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski",
		"Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski"};
	/// <summary>
	/// Indices of the root's child nodes shown in Tekstovi, in order; Tekstovi needs at least this
	/// many entries.
	/// </summary>
	int[] brojkeZaTekstove = {0,1,2,3, 35,36};
	TextAsset aset;
	int brojPom;
	bool BioTaiJezik;


	void Update()
	{
		
	}





	void OnEnable()
	{

		PromeniJezik();

	}


	public void PromeniJezik()
	{
		string kojiJezik = PlayerPrefs.GetString("jezik","Engleski");
		float skalaTeks = 1;
		Vector3 novaSkalaTXT = new Vector3(1f, 1f, 1f);
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+kojiJezik);
	
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		
		XmlNode root = doc.FirstChild;
		
		if(kojiJezik == "Tajlandski")
		{

				PromeniFontZaTai();
				BioTaiJezik = true;
		}
		else if(kojiJezik != "Tajlandski")
		{

				VratiObicanFont();

		}

		for(int i=0; i <brojkeZaTekstove.Length;i++)
		{
		Tekstovi[i].text = root.ChildNodes[brojkeZaTekstove[i]].InnerText;
        // Each node's first attribute gives the text's uniform scale, parsed with the invariant
        // culture so that a value like "0.8" reads the same on any device locale and gives a scale
        // of (0.8, 0.8, 0.8).
        skalaTeks = float.Parse(root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
        novaSkalaTXT.x = skalaTeks;
        novaSkalaTXT.y = skalaTeks;
        novaSkalaTXT.z = skalaTeks;
        this.Tekstovi[i].transform.localScale = novaSkalaTXT;
		}



		if(kojiJezik == "Arapski")
		{
			SrediArapskiObicni();
		}




	}

	void PromeniFontZaTai()
	{

		for(int i=0; i <brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}




	}


	void VratiObicanFont()
	{

		for(int i=0; i <brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;

		}
		if(BioTaiJezik)
		{

			BioTaiJezik = false;
		}


	}




	void SrediArapskiObicni()
	{
		for(int i=0; i <brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
		}
		
	}




}
