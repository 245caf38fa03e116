using UnityEngine;
using System.Xml;
using System.Globalization;
using ArabicSupport;

/// <summary>
/// The main scene's texts from Lokalizacija/Interfejs/<jezik>: fills its own text meshes and
/// answers the screens that ask for a text or its scale by index.
/// </summary>
public class xmlParser : MonoBehaviour
{
	public Font ObicanFont, taiFont;
	public Material ObicanFontMaterijal, taiMaterijal;
	public TextMesh[] Tekstovi;
	/// <summary>
	/// Child-node index in the language file for each entry of Tekstovi, by position.
	/// </summary>
	public int[] brojkeZaTekstove = new int[0];

	XmlNode koren;
	string jezik;

	void OnEnable()
	{
		PromeniJezik();
	}

	/// <summary>
	/// Reloads the file of the language saved under "jezik" and refills the meshes; JezikEkran
	/// calls it after saving a new choice.
	/// </summary>
	public void PromeniJezik()
	{
		jezik = PlayerPrefs.GetString("jezik", "Engleski");
		TextAsset aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + jezik);
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(aset.ToString());
		koren = doc.FirstChild;

		bool tai = jezik == "Tajlandski";
		for (int i = 0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].font = tai ? taiFont : ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = tai ? taiMaterijal : ObicanFontMaterijal;
			Tekstovi[i].text = VratiMiTekst(brojkeZaTekstove[i]);
			float skala = VratiVelicinu(brojkeZaTekstove[i]);
			Tekstovi[i].transform.localScale = new Vector3(skala, skala, skala);
		}
	}

	XmlNode Cvor(int broj)
	{
		// A screen may ask before this object has been enabled.
		if (koren == null)
			PromeniJezik();
		return koren.ChildNodes[broj];
	}

	/// <summary>
	/// The text ready to show: Arabic is shaped.
	/// </summary>
	public string VratiMiTekst(int broj)
	{
		string tekst = Cvor(broj).InnerText;
		return jezik == "Arapski" ? ArabicFixer.Fix(tekst) : tekst;
	}

	/// <summary>
	/// The same text: its callers (DressUpSoba, LevelInfoEkran, SlushanjeMuzikeSoba) show it
	/// directly too, so it comes back shaped as well.
	/// </summary>
	public string VratiMiTekst2(int broj)
	{
		return VratiMiTekst(broj);
	}

	/// <summary>
	/// The text's scale, the node's first attribute (s="0.8").
	/// </summary>
	public float VratiVelicinu(int broj)
	{
		return float.Parse(Cvor(broj).Attributes[0].Value, CultureInfo.InvariantCulture);
	}
}
