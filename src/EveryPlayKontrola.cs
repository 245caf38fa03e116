/*
 * Tracks a recording state in the static snimaSe flag and mirrors it on the record icon's Animator
 * through its snima bool. The record button starts hidden. Each press of that button first stops
 * the waiting and listening animations, then starts or stops recording according to the flag.
 * Stopping also sends OnemoguciResume to the Komunikacija object when one exists.
 */
using UnityEngine;

public class EveryPlayKontrola : MonoBehaviour
{
    /// <summary>
    /// Static, so all instances and other classes share one recording state.
    /// </summary>
    public static bool snimaSe = false;
    public Animator recordIco;
    public GameObject recordDugme;
    public xmlParser xml;
    public KontrolaAnimacija animacije;
    private string[] NaziviKlipova = new string[5] { "My Talking Panda - cutest pet ever!", "My Talking Panda - awesome talking game!", "I LOVE this cute panda! Panda has got some awesome moves!", "Playing with this cute panda is awesome!", "My Talking Panda - a virtual pet for the whole family!" };
    void Awake()
    {
    }
    void Start()
    {
        recordDugme.SetActive(false);
    }
    public void UpaliloSeDugme()
    {
        // Sets the icon from the flag without changing the flag, so the icon matches whatever
        // state was left before.
        if (snimaSe)
        {
            recordIco.SetBool("snima", true);
        }
        else
        {
            recordIco.SetBool("snima", false);
        }
    }
    public void SnimanjeDugme()
    {
        animacije.ZaustaviCekanje(1);
        animacije.UgasiSlushanje();
        if (snimaSe)
        {
            ZaustaviSnimanje();
        }
        else
        {
            PokreniSnimanje();
        }

    }
    public void PokreniSnimanje()
    {
        snimaSe = true;
        recordIco.SetBool("snima", true);
    }

    public void ZaustaviSnimanje()
    {

        animacije.ZaustaviCekanje(1);
        animacije.UgasiSlushanje();
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("OnemoguciResume");


        snimaSe = false;

        recordIco.SetBool("snima", false);
    }


}
