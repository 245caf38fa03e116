/*
 * Holds one tappable element's state: a flag that follows whether the element is enabled, and two
 * exclusive states (plavo/crveno) set by PodesiStanje. It also colors the seven sprite children
 * under its first child. Setup coloring is instant, while tap coloring changes children 3–6 at
 * once and children 0–2 after 0.2 s. On enable it starts the "ZabaIdle" animation after a random
 * delay.
 */
using UnityEngine;
using System.Collections;

public class StanjeElementa : MonoBehaviour 
{


    public bool aktivanElement;
    public bool plavoStanje;
    public bool crvenoStanje;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}


    public void PodesiBojuElemntaNaPocetku(Color32 boja)
    {
        for (int i = 0; i < 7; i++)
        {
            this.transform.GetChild(0).GetChild(i).GetComponent<SpriteRenderer>().color = boja;
        } 

    }

    public void PodesiBojuElemnta(Color32 boja,Color32 bojaFleka)
    {
        for (int i = 3; i < 7; i++)
        {
            this.transform.GetChild(0).GetChild(i).GetComponent<SpriteRenderer>().color = bojaFleka;
        }

        // Cancels any pending delayed recolor, so a quick second tap is not overwritten by the
        // first tap's older color.
        StopCoroutine("PromeniBojeSaKasnjenjem");
        StartCoroutine("PromeniBojeSaKasnjenjem", boja);

       
    }

    IEnumerator PromeniBojeSaKasnjenjem(Color32 boja)
    {
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < 3; i++)
        {
            this.transform.GetChild(0).GetChild(i).GetComponent<SpriteRenderer>().color = boja;
        }

    }

      public void PodesiStanje(string arg)
     {
         // Any argument other than "plavo" selects the crveno state.
         if (arg == "plavo")
         {
             plavoStanje = true;
             crvenoStanje = false;

         }
         else
         {
             plavoStanje = false;
             crvenoStanje = true;

         }


     }

      public bool VratiAktivnoStanjeElementa()
      {

          if (plavoStanje)
          {
              return true;

          }


          return false;
      }

    void OnEnable()
    {
        aktivanElement = true;
        // A random delay of 0.1–0.4 s staggers the idle animation among elements enabled together.
        float rand = UnityEngine.Random.Range(0.1f,0.4f);
        StartCoroutine("PustiAnim",rand);
    }
    IEnumerator PustiAnim(float time)
    {
        yield return new WaitForSeconds(time);
        this.transform.GetChild(0).GetComponent<Animation>().Play("ZabaIdle");
  
    }

    void OnDisable()
    {
        aktivanElement = false;

    }

    public void AktivirajElement(bool arg)
    {
        aktivanElement = arg;

    }

    public bool VratiDaLiJeAktivan()
    {
        return aktivanElement;
    }



}
