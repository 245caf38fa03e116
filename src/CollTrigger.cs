/*
 * Counts one passed gap: the first trigger entry asks the Kontrola object to add a point and hides
 * Dete, then further entries are ignored for 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class CollTrigger : MonoBehaviour 
{
    private bool moze = true;
    public GameObject Dete;

    void OnTriggerEnter(Collider col)
    {
        if (moze)
        {
            // Closing the gate first means colliders that enter together add only one point.
            moze = false;
            Debug.Log("PROSAO JE: " + col.name);
            GameObject.Find("Kontrola").SendMessage("PovecajBroj");
            StartCoroutine("Cekaj");
            Dete.SetActive(false);
        }
            
    }

    IEnumerator Cekaj()
    {
        yield return new WaitForSeconds(1.5f);
        moze = true;
    }
}
