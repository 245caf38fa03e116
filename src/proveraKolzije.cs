/*
 * Each particle collision spawns a splash at the hit object's x, this object's y and a z of -0.2.
 */
using UnityEngine;

public class proveraKolzije : MonoBehaviour {

    public GameObject splash;
    Vector3 pozDole;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnParticleCollision(GameObject other)
    {
        pozDole = new Vector3(other.transform.position.x, gameObject.transform.position.y, -0.2f);
        Instantiate(splash, pozDole, gameObject.transform.rotation);
    }
}
