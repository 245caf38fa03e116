/*
 * Shows dirt pieces on the teeth according to the saved cleanliness value, which defaults to 25.
 */
using UnityEngine;

public class PodesiVrednostPrljavihZuba : MonoBehaviour {
    public GameObject[] komadici;

    void OnEnable()
    {
        int trenutnaVrednostCistoceZuba = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 25);
        Debug.Log("Cistoca Zuba je  " + trenutnaVrednostCistoceZuba);
        // Lower cleanliness shows more pieces: 9 or less shows 10, 14 to 17 shows 7, and 22 to 25
        // shows none; a value above 25 leaves the pieces unchanged.
        if (trenutnaVrednostCistoceZuba <= 9) UpaliKomadice(10);
        else if (trenutnaVrednostCistoceZuba <= 13) UpaliKomadice(8);
        else if (trenutnaVrednostCistoceZuba <= 17) UpaliKomadice(7);
        else if (trenutnaVrednostCistoceZuba <= 21) UpaliKomadice(5);
        else if (trenutnaVrednostCistoceZuba <= 25) UgasiSveKomadice();
    }
    /// <summary>
    /// Hides every piece, then shows the first arg of them; komadici needs at least ten entries.
    /// </summary>
    void UpaliKomadice(int arg)
    {
        UgasiSveKomadice();
        for (int i = 0; i < arg; i++)
        {
            komadici[i].SetActive(true);
        }
    }
    void UgasiSveKomadice()
    {
        for(int i = 0; i < komadici.Length; i++)
        {
            komadici[i].SetActive(false);
        }
    }
}
