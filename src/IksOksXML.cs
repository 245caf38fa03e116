/*
 * Fills a fixed set of text meshes with localized strings each time the object is enabled. The
 * language name stored under the "jezik" preference, or "Engleski" if it is unset, picks an XML
 * resource. The font and material are switched first, then each mesh gets its node's text and
 * scale, and Arabic text is reshaped last because the fixer works on text already assigned.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;


public class IksOksXML : MonoBehaviour
{


    public Font ObicanFont;
    public Material ObicanFontMaterijal;

    public Font taiFont;
    public Material taiMaterijal;
    public TextMesh[] Tekstovi;
    TextAsset aset;
    int brojPom;
    bool BioTaiJezik = false;
    /// <summary>
    /// Child-node index for each entry of Tekstovi, in order; Tekstovi needs at least nine entries,
    /// and indices 22 and 24 each feed two meshes.
    /// </summary>
    int[] brojkeZaTekstove = new int[] { 19, 20, 21, 23, 22, 22, 24, 24, 25 };
    string[] ImenaLok = new string[] {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski"};


    void Update()
    {



    }
    void OnEnable() {


        PromeniJezik();
       


    }

 



    void PromeniJezik()
    {
        string jezikUIgric = PlayerPrefs.GetString("jezik", "Engleski");


        float skalica = 1f;
        Vector3 skala = new Vector3(1, 1, 1);
        // A missing resource leaves aset null, and the next line then throws.
        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + jezikUIgric);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());


        // The document's first child is used as the container whose child nodes are indexed below.
        XmlNode parentNode = doc.FirstChild;




        if (jezikUIgric == "Tajlandski")
        {
            PromeniFontZaTai();
            BioTaiJezik = true;
        }
        else if (jezikUIgric != "Tajlandski")
        {
            VratiObicanFont();
        }

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {





            Tekstovi[i].text = parentNode.ChildNodes[brojkeZaTekstove[i]].InnerText;

            // The scale comes from each node's first attribute, and the invariant culture keeps a
            // decimal point valid on any device locale.
            skalica = float.Parse(parentNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            skala.x = skalica;
            skala.y = skalica;
            skala.z = skalica;
            Tekstovi[i].transform.localScale = skala;

        }





        if (jezikUIgric == "Arapski")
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

        }


    }

    void VratiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {


            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;

        }

        if (BioTaiJezik == true)
        {
            BioTaiJezik = false;
        }
    }

    void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {



            Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text );



        }


    }
}
