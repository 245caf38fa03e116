/*
 * Shows one speech bubble at a time. UpaliBubble blocks and stops listening on the animation
 * controller, hides every bubble, then shows the one at index arg. UgasiSveBubbles hides them all.
 */
using UnityEngine;

public class KontrolaBubbles : MonoBehaviour {

    public GameObject[] bubbles;
    public KontrolaAnimacija animacije;
    public void UpaliBubble(int arg)
    {
        animacije.BlokirajSlusanjeZbogZvuka();
        animacije.UgasiSlushanje();
        for (int i = 0; i < bubbles.Length; i++)
        {
            bubbles[i].SetActive(false);
        }
        bubbles[arg].SetActive(true);
    }
    public void UgasiSveBubbles()
    {
        for (int i = 0; i < bubbles.Length; i++)
        {
            bubbles[i].SetActive(false);
        }
    }
   
}
