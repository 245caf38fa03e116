/*
 * Shows one full-screen panel of ekraniFullScreen by index and hides the others, clearing bubbles
 * whenever panels change.
 */
using UnityEngine;

public class KontrolaFullScreenEkrana : MonoBehaviour
{
    public KontrolaAnimacija animacije;
    public GameObject[] ekraniFullScreen;
    public KontrolaBubbles bubbleKontrola;
    public KontrolaZvuka pustiZvuk;
    void Start()
    {
    }
    public void UkljuciEkran(int ekran)
    {
        // Opening a panel also stops the listening and waiting animations; UgasiSveEkrane does not
        // touch animacije.
        animacije.UgasiSlushanje();
	    animacije.ZaustaviCekanje(1);
        bubbleKontrola.UgasiSveBubbles();
        // An out-of-range ekran hides all panels.
        for (int i = 0; i < ekraniFullScreen.Length; i++)
        {
            if (i == ekran)
            {
                ekraniFullScreen[i].SetActive(true);
            }
            else
            {
                ekraniFullScreen[i].SetActive(false);
            }
        }
    }
    public void UgasiSveEkrane()
    {
        for (int i = 0; i < ekraniFullScreen.Length; i++)
        {
            ekraniFullScreen[i].SetActive(false);
        }
        bubbleKontrola.UgasiSveBubbles();
    }

}
