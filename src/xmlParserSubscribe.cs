/*
 * Fills a subscription screen's 3D texts and input placeholders with localized strings from an XML
 * resource, chosen by the language saved in PlayerPrefs. This runs on enable and each time the Z
 * key cycles to the next language. Each text takes the child node at its index in
 * brojkeZaTekstove, and a uniform scale from that node's first attribute. Thai swaps the fonts and
 * lowers the texts, leaving Thai restores them, and Arabic text is reshaped afterward.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.UI;
using ArabicSupport;

public class xmlParserSubscribe : MonoBehaviour
{
    public Font ObicanFont, taiFont;
    public Material ObicanFontMaterijal, taiMaterijal;

    public TextMesh[] Tekstovi;
    private TextAsset aset;
    /// <summary>
    /// One child-node index per TextMesh, in order, so Tekstovi needs at least twelve entries and
    /// the XML needs child nodes up to index 15.
    /// </summary>
    int[] brojkeZaTekstove = { 9, 11, 11, 4, 12, 14, 6, 5, 15, 10, 10, 3 };

    public InputField nameTXT;
    public InputField emailTXT;

    string[] ImenaLok = new string[] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki",
    "Arapski","Holandski","Turski","Danski","Italijanski", "Vijetnamski","Malezijski","Indonezanski","Tajlandski",
    "Poljski","Srpski","Hrvatski","Kineski","Norveski"  };

    /// <summary>
    /// Index of the current language in ImenaLok; from zero, the first Z press selects index 1, and
    /// after the last entry it wraps to 0.
    /// </summary>
    int brojPom;
    /// <summary>
    /// True while the Thai downward offsets are applied, so they are added once and removed once.
    /// </summary>
    private bool BioTaiJezik;

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Z))
        {
            brojPom++;
            if (brojPom > ImenaLok.Length - 1) brojPom = 0;
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezikSubscribe();
        }
    }
    private void OnEnable()
    {      
        PromeniJezikSubscribe();
    }
    public void PromeniJezikSubscribe()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("*************************** Jezik je *************************** " + jezik);

        float ratio = 1f;
        Vector3 normScale = new Vector3(1f, 1f, 1f);

        aset = (TextAsset)Resources.Load("Lokalizacija/Subscription/" + jezik);
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(aset.ToString());
        XmlNode rootNode = xmlDoc.FirstChild;

        // Loading Thai again while already in Thai skips both branches, so fonts and positions are
        // not shifted twice.
        if (jezik == "Tajlandski" && BioTaiJezik == false)
        {
            PromeniFontZaTai();
            BioTaiJezik = true;
        }
        else if (jezik != "Tajlandski")
        {
            VratiObicanFont();
        }
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = rootNode.ChildNodes[brojkeZaTekstove[i]].InnerText;
            // Invariant culture parses an attribute like "0.8" with a dot on any device locale,
            // which gives a scale of (0.8, 0.8, 0.8).
            ratio = float.Parse(rootNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);           
            normScale.x = ratio;
            normScale.y = ratio;
            normScale.z = ratio;
            Tekstovi[i].transform.localScale = normScale;
        }
        // Name - Email
        nameTXT.placeholder.GetComponent<Text>().text = rootNode.ChildNodes[1].InnerText;
        emailTXT.placeholder.GetComponent<Text>().text = rootNode.ChildNodes[2].InnerText;

        // Runs after all texts are set and reshapes them in place; the placeholders keep their
        // text as loaded.
        if (jezik == "Arapski")
        {
            SrediArapskiObicni();
        }
    }

    void PromeniFontZaTai()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
            // Indices 0, 1, 2 and 8 drop by 0.2 units, 9 and 10 by 0.6, and the rest by 0.4.
            float yPom = 0f;
            // The offsets per index must match those in VratiObicanFont, or the texts drift after
            // a Thai round trip.
            if (i == 0 || i == 1 || i == 2 || i == 8) yPom = 0.2f;
            else if (i == 9 || i == 10) yPom = 0.6f;
            else yPom = 0.4f;

            Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x, Tekstovi[i].transform.position.y - yPom, Tekstovi[i].transform.position.z);
        }

    }
    void VratiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
            if (BioTaiJezik == true)
            {
                float yPom = 0f;
                if (i == 0 || i == 1 || i == 2 || i == 8) yPom = 0.2f;
                else if (i == 9 || i == 10) yPom = 0.6f;
                else yPom = 0.4f;

                Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x, Tekstovi[i].transform.position.y + yPom, Tekstovi[i].transform.position.z);
            }
        }
        // Cleared only after the loop, so every text gets its offset back.
        if (BioTaiJezik == true) BioTaiJezik = false;

    }

    void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }
}
