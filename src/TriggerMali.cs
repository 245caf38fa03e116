/*
 * When a collider whose name contains Veliki enters, this activates Efekat, sends Poginuo and
 * PustiEff, then disables itself so it fires once.
 */
using UnityEngine;

public class TriggerMali : MonoBehaviour {

	public GameObject Efekat;
	
	void OnTriggerEnter (Collider other)
	{
		if(other.name.Contains("Veliki"))
		{
			Efekat.SetActive(true);
			GameObject.Find("Kontrola").SendMessage("Poginuo");
			GameObject.Find("PustiEfekat").SendMessage("PustiEff", transform.position);
			this.gameObject.SetActive(false);
		}
	}
	
}
