/*
 * Fills a fixed set of text meshes from the XML file for the language saved in PlayerPrefs, loaded
 * from Resources, with Serbian as the default. Each entry of brojkeZaTekstove picks a child node
 * of the root; Tekstovi at the same position gets that node's text and a uniform scale taken from
 * its first attribute. Thai text uses its own font and material, and Arabic text is reshaped after
 * assignment. This runs on every activation.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class xmlParserTut : MonoBehaviour
{
    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;
    public TextMesh[] Tekstovi;
    private TextAsset aset; //iz kog teksta parsujem
    private int brojPom; //da bi znao koji je jezik od onih 20

    private bool BioTaiJezik;
    /// <summary>
    /// Entry i gives the child index for Tekstovi[i], so Tekstovi needs at least as many elements
    /// as this array has.
    /// </summary>
    private int[] brojkeZaTekstove = new int[] { 128, 129, 130, 131, 132, 133, 134, 135, 143, 137, 136, 139, 139, 66, 66, 138 }; //brojke redova A START lakse i D START lakse su preko jednog reda 139 19 3 20

    private string[]
        ImenaLok = new string[] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski" };

    void OnEnable()
    {
        PromeniJezik();
    }

    void Update()
    {

    }

    public void PromeniJezik()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Srpski");
        Debug.Log("Jezik je " + jezik);
        float skala = 1.0f;
        Vector3 ves = new Vector3(1.0f, 1.0f, 1.0f);
        aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + jezik);

        XmlDocument doc = new XmlDocument();
        // With no resolver set, external references in the XML are not fetched while parsing.
        doc.XmlResolver = null;
        doc.LoadXml(aset.ToString());
        XmlNode node = doc.FirstChild;

        // The font is chosen before the texts are filled, so a switch back from Thai restores the
        // regular font and material on all of them.
        if (jezik == "Tajlandski")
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
            Tekstovi[i].text = node.ChildNodes[brojkeZaTekstove[i]].InnerText; //za startno ovo 12 je broj za startno ako je treci red preko od A START, za A START
                                                                               //je mesto 9, A START ne menja velicinu tako da je ostavio prazno
            skala = float.Parse(node.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            ves.x = skala;
            ves.y = skala;
            ves.z = skala;
            Tekstovi[i].transform.localScale = ves;
        }

        // Arabic is reshaped only after all raw texts are assigned, because SrediArapskiObicni
        // reads them back from the meshes.
        if (jezik == "Arapski")
        {
            SrediArapskiObicni();
        }


    }

    private void PromeniFontZaTai()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
        }
    }

    private void VratiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
        }
        if (BioTaiJezik)
        {
            BioTaiJezik = false;
        }
    }

    private void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }
}
