/*
 * Shows one dialog object at a time from dijaloziSvi and works with the animation, bubble and
 * sound controllers. PrikaziDijalog stops listening and waiting and hides the bubbles before
 * switching. UgasiDijaloge hides every dialog, sets time scale back to 1 and, while the 3D scene
 * is active, returns the character to idle.
 */
using UnityEngine;
using System.Collections;

public class KontrolaDijaloga : MonoBehaviour
{
    /// <summary>
    /// Static flag read by the shop's Escape handling; this class never sets it.
    /// </summary>
    public static bool aktivanDijalog = false;
    public KontrolaAnimacija animacije;
    public GameObject[] dijaloziSvi;
    public KontrolaBubbles bubbleKontrola;
    public KontrolaZvuka pustiZvuk;
    public GameObject sve3D;
    public void PrikaziDijalog(int dijalog)
    {
        if (animacije.isActiveAndEnabled)
        {
            animacije.UgasiSlushanje();
        }
        animacije.ZaustaviCekanje(1);
        bubbleKontrola.UgasiSveBubbles();
        
        // Only the matching index is shown, so an index outside the array hides every dialog.
        for (int i = 0; i < dijaloziSvi.Length; i++)
        {

            if (i == dijalog)
            {
                dijaloziSvi[i].SetActive(true);
            }
            else
            {
                dijaloziSvi[i].SetActive(false);
            }

        }
        // Dialogs 6 and 21 keep the current sounds; for any other dialog the coroutine below stops
        // all sounds after 0.2 s.
        if (dijalog != 6 && dijalog != 21)
        {
            StartCoroutine("ZaustaviSveZvuke");
        }
    }
    IEnumerator ZaustaviSveZvuke()
    {
        yield return new WaitForSeconds(0.2f);
        pustiZvuk.ZaustaviSveZvuke();
    }
    public void UgasiDijaloge()
    {
        for (int i = 0; i < dijaloziSvi.Length; i++)
        {
            dijaloziSvi[i].SetActive(false);
        }
        Time.timeScale = 1;
        if (sve3D.activeInHierarchy)
        {
            
            animacije.PustiIdle("gasenjeDijaloga");
        }
    }
}
