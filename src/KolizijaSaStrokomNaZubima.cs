/*
 * Deactivates any object whose name contains "Zubi" when it enters this trigger.
 */
using UnityEngine;

public class KolizijaSaStrokomNaZubima : MonoBehaviour {
    int brojac;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Contains("Zubi"))
        {
            other.gameObject.SetActive(false);
        }       
    }
}
