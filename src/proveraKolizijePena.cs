/*
 * When a particle hits this object, it plays PenaReverse and destroys the object 0.1 seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class proveraKolizijePena : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnParticleCollision(GameObject other)
    {

        GetComponent<Animation>().Play("PenaReverse");

        StartCoroutine("UnistiObjekat");
    }

    IEnumerator UnistiObjekat()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(gameObject);
    }
}
