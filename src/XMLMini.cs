/*
 * Localizes ten text meshes once, at Start, from the XML resource named after the "jezik"
 * preference (default "Engleski"). PodesiJezik picks the Thai or the regular font and material,
 * then copies each selected node's text and scale onto its mesh, and finally reshapes Arabic text
 * in place. Because only Start calls it, a language changed later is not applied until the
 * component starts again.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class XMLMini : MonoBehaviour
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
    /// Child-node index for each entry of Tekstovi, in order, so Tekstovi[4] shows node 7; a
    /// Tekstovi array with fewer than ten entries throws in the loops.
    /// </summary>
    int[] brojkeZaTekstove = new int[] { 0, 1, 2, 3, 7,26,27,28,29,34};
    string[] ImenaLok = new string[] {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski"};

    void Update()
    {



    }
    void Start()
    {



        PodesiJezik();
    }

    void PodesiJezik()
    {
        string jezikUIgric = PlayerPrefs.GetString("jezik", "Engleski");
  

            float skalica=1f;
            Vector3 skala=new Vector3(1,1,1);
            aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + jezikUIgric);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(aset.ToString());


            XmlNode parentNode = doc.FirstChild;
           
               


            // The font swap comes before the text loop, and BioTaiJezik records that Thai was
            // applied; VratiObicanFont clears it again.
            if(jezikUIgric=="Tajlandski")
            {
                PromeniFontZaTai();
                BioTaiJezik = true;
            }
            else if(jezikUIgric!="Tajlandski")
            {
                VratiObicanFont();
            }

            for (int i = 0; i < brojkeZaTekstove.Length; i++)
            {





                // InnerText joins all text under the node, so any nested markup ends up as plain
                // text.
                Tekstovi[i].text = parentNode.ChildNodes[brojkeZaTekstove[i]].InnerText;

                // The first attribute of each node is the uniform scale; "1.2" scales the mesh by
                // 1.2 on all axes, whatever the device culture.
                skalica = float.Parse(parentNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                skala.x=skalica;
                skala.y=skalica;
                skala.z=skalica;
                Tekstovi[i].transform.localScale=skala;

            }

            




            // Arabic fixing runs after all texts are set because ArabicFixer.Fix reshapes the text
            // already on each mesh.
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



            Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);



        }


    }
}
