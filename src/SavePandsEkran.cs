/*
 * Handles a screen that has a close button and no scrolling. A press and release over the same
 * named object counts as a click, with no time limit. Only xDugmeSavePands acts, playing sound 0
 * and returning to settings. Escape also returns to settings unless the static Komunikacija flag
 * is set, in which case it only sends that object its close message.
 */
using UnityEngine;

public class SavePandsEkran : MonoBehaviour {
	
	public Camera HudCamera;
	string rez2dKamera;

	public KontrolaZvuka	kojiZvuk;
	public KontrolaProtokaKrozEkrane	kontrolaProtoka;

	string pom = string.Empty;

	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			if (Komunikacija.Chartboost){
				if (GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			} else {
				kontrolaProtoka.UpaliSettings();
			}
		}


		if(Input.GetMouseButtonDown(0))		
		{		
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			// There is no timing check, so a hold of any length still clicks if the pointer ends
			// on the same object, including empty space at both ends.
			if (rez2dKamera == rez2dKamera2)
			{
				KlikNa2DObjekat(rez2dKamera2);
			} 
			AnimacijaDugmeta (rez2dKamera, 1);
			
		}
		
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{

		// Every click is logged, even one whose name is empty.
		PRISATORGameJUCall.GetInstance().logi("SavePandsEkran KlikNa2DObjekat imeObjekta:"+imeObjekta);

		if (imeObjekta == "xDugmeSavePands")
		{			
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSettings();
		}
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{		
		if (on == 0)
		{
			// The press saves the name so the release resets the same button's animator.
			pom = arg;
			if (GameObject.Find(pom) != null){
				if (GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			} 
		} else {
			if (GameObject.Find(pom) != null){
				if (GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			} 
		}
	}
	
	
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);//isto kao sa HudCamera.transform.forward)  bez ovog plusa nece hitovati u ugao ekrana		
		// Only objects hit within 30 units along the ray count.
		if (Physics.Raycast(ray, out hit,30f)){									
			return hit.transform.name;
		} 			
		else {			
			return string.Empty;
		}
	}
}
