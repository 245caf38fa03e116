/*
 * Destroys its own game object vreme seconds after it is enabled, one second by default.
 */
using UnityEngine;
using System.Collections;

public class DestroyGameObject : MonoBehaviour {

    public float vreme = 1;

    void OnEnable()
    {
        StartCoroutine("Ugasi");
    }

    IEnumerator Ugasi()
    {
         yield return new WaitForSeconds(vreme);
         Destroy(gameObject);
    }
}
