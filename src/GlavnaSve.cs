/*
 * Shows one screen of Ekrani at a time, chosen by index.
 */
using UnityEngine;

public class GlavnaSve : MonoBehaviour
{
    public GameObject[] Ekrani;
	// Use this for initialization
	void Start () {
        Ekrani[1].SetActive(true);
	}

    public void UkljuciEkran(string pom)
    {
        // Non-numeric input throws, and an index outside the array turns every screen off.
        int brojEkrana = int.Parse(pom);

        for (int i = 0; i < Ekrani.Length; i++) 
        {
            if( i==brojEkrana)
             Ekrani[i].SetActive(true);
            else
             Ekrani[i].SetActive(false);
        }

    }
}
