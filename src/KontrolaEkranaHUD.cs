/*
 * Shows one HUD panel of sobe2D by index and hides the rest, clearing bubbles on every switch.
 * UgasiSve hides all panels but leaves bubbles alone.
 */
using UnityEngine;

public class KontrolaEkranaHUD : MonoBehaviour
{
    public GameObject[] sobe2D;
    public KontrolaBubbles bubbleKontrola;
    public KontrolaZvuka pustiZvuk;

    void UkljuciSobu(int soba)
    {
        bubbleKontrola.UgasiSveBubbles();
        // An index outside sobe2D leaves every panel hidden.
        for (int i = 0; i < sobe2D.Length; i++)
        {
            if (soba == i)
            {
                sobe2D[i].SetActive(true);
            }
            else
            {
                sobe2D[i].SetActive(false);
            }
        }
    }

    public void PromeniSobu(int soba)
    {
        bubbleKontrola.UgasiSveBubbles();
        UkljuciSobu(soba);
    }
    void UgasiSveSobe()
    {
        for (int i = 0; i < sobe2D.Length; i++)
        {
            sobe2D[i].SetActive(false);
        }
    }
    public void UgasiSve()
    {
        UgasiSveSobe();
    }
}
