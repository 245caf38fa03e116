/*
 * Lays out the row of bottom buttons. On enable it shows or hides the buttons at indexes 1 to 4
 * depending on which PlayerPrefs keys exist, and counts how many are visible. It then collects the
 * buttons active in the hierarchy, in DugmiciDole order, into nizDugmica. Finally it spreads them
 * evenly across the usable width: the whole screen width, or on landscape screens a centred strip
 * as wide as the screen is tall.
 */
using UnityEngine;

public class SrediDugmice : MonoBehaviour {

    int brojDugmica;
    public Transform[] DugmiciDole;
    Transform[] nizDugmica;
    public Camera HudCamera;

    void PodesiDugmice()
    {
        float ekrT;
        float ekrD;
        // On landscape the span is a centred strip as wide as the screen height, in integer
        // pixels. For example, 1920x1080 gives pixels 420 to 1500.
        if (Screen.width > Screen.height)
        {
            ekrT = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width/2-Screen.height/2, 0f, 0f)).x;
            ekrD = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width/2+Screen.height/2, 0f, 0f)).x;
        }
        else
        {
            ekrT = HudCamera.ScreenToWorldPoint(new Vector3(0, 0f, 0f)).x;
            ekrD = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x;
        }

        // Each button gets an equal slot and sits at its centre, at ekrT + razmak*(i+0.5). For
        // example, a span of 6 units with 3 buttons gives razmak 2 and x offsets of 1, 3 and 5.
        float razmak = (ekrD - ekrT) / nizDugmica.Length;

        for (int i = 0; i < nizDugmica.Length; i++)
        {
            nizDugmica[i].transform.position = new Vector3(ekrT + razmak/2 + i * razmak, nizDugmica[i].transform.position.y, nizDugmica[i].transform.position.z);
        }
    }

    void DodajDugmiceUNiz()
    {
        // The array length comes from brojDugmica, so the number of buttons active in the
        // hierarchy must not exceed that count.
        nizDugmica = new Transform[brojDugmica];
        int brojac = 0;

        for (int i = 0; i < DugmiciDole.Length; i++)
        {
            if (DugmiciDole[i].gameObject.activeInHierarchy)
            {
                nizDugmica[brojac] = DugmiciDole[i];
                brojac++;
            }
        }
        PodesiDugmice();
    }

	/// <summary>
	/// Runs on every enable, so keys added since the last enable show up then. Only whether a key
	/// exists matters, not its value.
	/// </summary>
	void OnEnable () {
        brojDugmica = 0;
        if (PlayerPrefs.HasKey("ImaInstagram"))
        {
            brojDugmica++;
            DugmiciDole[1].gameObject.SetActive(true);
        }
        else
        { DugmiciDole[1].gameObject.SetActive(false); }
        if (PlayerPrefs.HasKey("ImaTwitter"))
        {
            brojDugmica++;
            DugmiciDole[2].gameObject.SetActive(true);
        }
        else
        { DugmiciDole[2].gameObject.SetActive(false); }
        if (PlayerPrefs.HasKey("ImaFacebook"))
        {
            brojDugmica++;
            DugmiciDole[3].gameObject.SetActive(true);
        }
        else
        { DugmiciDole[3].gameObject.SetActive(false); }
        if (PlayerPrefs.HasKey("ImaTumblr"))
        {
            brojDugmica++;
            DugmiciDole[4].gameObject.SetActive(true);
        }
        else { DugmiciDole[4].gameObject.SetActive(false); }
        
        
        brojDugmica = brojDugmica + 2;      // zbog pocetnih 2 dugmeta, music i leaderboard
        DodajDugmiceUNiz();
	}
}
