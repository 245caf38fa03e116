/*
 * Steps through a tap-driven tutorial: each release hides the current panel and shows the next
 * one. The last step enables Kontrola, hides this object and saves tutWatch. Once that key exists,
 * Start jumps straight to the final tap step.
 */
using UnityEngine;

public class ObjasnjenjeWatch : MonoBehaviour {

	public GameObject Levo, Desno, Sredina, Kontrola, Tap;
	/// <summary>
	/// Values 0 to 3 select the next panel swap, and a saved tutWatch starts it at 3.
	/// </summary>
	private int stanje = 0;
	// Use this for initialization
	void Start () {
		Physics.gravity = new Vector3(0, -20, 0);
		if(PlayerPrefs.HasKey("tutWatch"))
		{
			Sredina.SetActive(false);
			Tap.SetActive(true);
			stanje = 3;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Komunikacija.Chartboost)
		{
			return;
		}
	
		if(Input.GetMouseButtonUp(0))
		{
			if(stanje == 0)
			{
				Sredina.SetActive(false);
				Desno.SetActive(true);
			}
			else if(stanje == 1)
			{
				Desno.SetActive(false);
				Levo.SetActive(true);
			}
			else if(stanje == 2)
			{
				Levo.SetActive(false);
				Tap.SetActive(true);
			}
			else if(stanje == 3)
			{
				Tap.SetActive(false);
				Kontrola.SetActive(true);
				this.gameObject.SetActive(false);
				PlayerPrefs.SetString("tutWatch", "aa");
			}
			stanje = stanje + 1;
		}
	}
}
