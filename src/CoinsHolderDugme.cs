/*
 * Shows the player's coin count on a button whose background is one of five graphics, chosen by
 * how many digits the count has. OnEnable sizes the button from the saved PlayerPrefs value, or
 * 100 if none is saved. Update then follows the static CoinsKontroler.brojKoina and resizes only
 * when that value differs from the last one shown.
 */
using UnityEngine;

public class CoinsHolderDugme : MonoBehaviour
{

    public TextMesh brojCoinaTxt;
    public GameObject grafika1;
    public GameObject grafika2;
    public GameObject grafika3;
    public GameObject grafika4;
    public GameObject grafika5;
    int trenutnibrojCoina;

    void OnEnable()
    {
        int noviBroj = PlayerPrefs.GetInt("brojKoina", 100);
        PodesiVelicinuDugmeta(noviBroj);
        trenutnibrojCoina = noviBroj;
    }

    /// <summary>
    /// Hides all five graphics, then shows one and moves the text: 0–99 uses grafika1, 100–999
    /// grafika2, 1000–9999 grafika3, 10000–999999 grafika4 and 1000000–100000000 grafika5. For
    /// example, 2500 picks grafika3 with x 0.14. Negative or larger values leave every graphic
    /// hidden and the text where it was. Only the layout changes; the text content is not set here.
    /// </summary>
    public void PodesiVelicinuDugmeta(int duzina)
    {
        grafika1.SetActive(false);
        grafika2.SetActive(false);
        grafika3.SetActive(false);
        grafika4.SetActive(false);
        grafika5.SetActive(false);
        if (duzina >= 0 && duzina < 100)
        {
            grafika1.SetActive(true);
            brojCoinaTxt.transform.localPosition = new Vector3(0.057f, 0, 0);
        }
        else
        {
            if (duzina > 99 && duzina < 1000)
            {
                grafika2.SetActive(true);
                brojCoinaTxt.transform.localPosition = new Vector3(0.086f, 0, 0);
            }
            else
            {
                if (duzina > 999 && duzina < 10000)
                {
                    grafika3.SetActive(true);
                    brojCoinaTxt.transform.localPosition = new Vector3(0.14f, 0, 0);
                }
                else
                {
                    if (duzina > 9999 && duzina < 1000000)
                    {
                        grafika4.SetActive(true);
                        brojCoinaTxt.transform.localPosition = new Vector3(0.236f, 0, 0);
                    }
                    else
                    {
                        if (duzina > 999999 && duzina <= 100000000)
                        {
                            grafika5.SetActive(true);
                            brojCoinaTxt.transform.localPosition = new Vector3(0.424f, 0, 0);
                        }
                    }
                }
            }
        }
    }


    void Update()
    {
        if (trenutnibrojCoina != CoinsKontroler.brojKoina)
        {
            trenutnibrojCoina = CoinsKontroler.brojKoina;
            PodesiVelicinuDugmeta(CoinsKontroler.brojKoina);
        }
    }
}
