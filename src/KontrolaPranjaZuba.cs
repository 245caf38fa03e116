using UnityEngine;
using System.Collections;

/// <summary>
/// Tooth brushing in the main game: a press on the brush ("Cetkica") takes it and it follows the
/// finger; its trigger (KolizijaSaStrokomNaZubima) wipes the dirt pieces it touches. On release the
/// brush goes back, and once every dirt piece is off the pet shows clean teeth and the energies
/// save the brushing.
/// </summary>
public class KontrolaPranjaZuba : MonoBehaviour {

    public Camera GlavnaKamera;

    public KontrolaEnergija energije;

    public Animator avatarPanda;

    public KontrolaZvuka kojiZvuk;

    public GameObject efekatZubi;
    public GameObject[] komadiciHrane;

    public Transform CetkicaCelaTransform;
    private bool UzeoCetkicu = false;
    Vector3 pocetnaPozCetkica;

    private void OnEnable()
    {
        avatarPanda.SetBool("PoceoPranje", false);
        avatarPanda.SetBool("OpraoZube", false);
        pocetnaPozCetkica = CetkicaCelaTransform.position;
    }

    private void OnDisable()
    {
        UzeoCetkicu = false;
        CetkicaCelaTransform.position = pocetnaPozCetkica;
    }

    void Update()
    {
        if (UzeoCetkicu)
        {
            // The brush keeps its depth and follows the finger in x and y.
            Vector3 pozicija = GlavnaKamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            CetkicaCelaTransform.position = new Vector3(pozicija.x, pozicija.y, pocetnaPozCetkica.z);
        }

        if (Input.GetMouseButtonDown(0))
        {
            efekatZubi.SetActive(false);

            if (RaycastFunct3DCamera(Input.mousePosition) == "Cetkica")
            {
                StopCoroutine("PustiIdlePranjeZuba");
                UzeoCetkicu = true;
                avatarPanda.SetBool("OpraoZube", false);
                avatarPanda.SetBool("PoceoPranje", true);
                kojiZvuk.PustiZvuk(54);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (UzeoCetkicu)
            {
                UzeoCetkicu = false;
                CetkicaCelaTransform.position = pocetnaPozCetkica;
                avatarPanda.SetBool("PoceoPranje", false);

                if (DaLiJeZavrsioPranjeZuba())
                {
                    avatarPanda.SetBool("OpraoZube", true);
                    efekatZubi.SetActive(true);
                    energije.OpraniZubi();
                    StartCoroutine("PustiIdlePranjeZuba");
                    kojiZvuk.PustiZvuk(26);
                }
            }
        }
    }

    IEnumerator PustiIdlePranjeZuba()
    {
        yield return new WaitForSeconds(2.04f);
        avatarPanda.SetBool("OpraoZube", false);
    }

    /// <summary>
    /// True only when every dirt piece is off.
    /// </summary>
    bool DaLiJeZavrsioPranjeZuba()
    {
        for (int i = 0; i < komadiciHrane.Length; i++)
        {
            if (komadiciHrane[i].activeInHierarchy)
            {
                return false;
            }
        }
        return true;
    }

    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;

        Ray ray = GlavnaKamera.ScreenPointToRay(tach);

        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
