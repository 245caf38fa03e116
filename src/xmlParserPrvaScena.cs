using UnityEngine;
using System.Xml;
using ArabicSupport;

/// <summary>
/// Scene 0's texts from Lokalizacija/Interfejs/<jezik>, loaded when this object is enabled.
/// Texts come back as stored; callers shape Arabic after composing them.
/// </summary>
public class xmlParserPrvaScena : MonoBehaviour
{
	XmlNode koren;

	void OnEnable()
	{
		TextAsset aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + PlayerPrefs.GetString("jezik", "Engleski"));
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(aset.ToString());
		koren = doc.FirstChild;
	}

	public string VratiMiTekst2(int broj)
	{
		// A screen may ask before this object has been enabled.
		if (koren == null)
			OnEnable();
		return koren.ChildNodes[broj].InnerText;
	}

	public string PrimeniArabicFixer(string tekst)
	{
		return ArabicFixer.Fix(tekst);
	}
}
