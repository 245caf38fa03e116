/*
 * Handles the privacy screen with the same press, drag and tap loop as the mini-games menu, over a
 * list that can be dragged up to local y 31. While the static Komunikacija flag is set, Escape
 * sends that object its close message; otherwise it calls UpaliLeagalandSupport. A tap only logs
 * the tapped name.
 */
using UnityEngine;

public class PrivacyEkran : MonoBehaviour {
	
	public	Transform sliderHolder;	
	
	Vector3 pocetnaSlider;
	
	float granicaGore = 31f;
	/// <summary>
	/// Left at 0, so the list moves between local y 0 and 31.
	/// </summary>
	float granicaDole;
	
	Vector3 pocetnaMis;
	float vremeKlika;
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
				kontrolaProtoka.UpaliLeagalandSupport();
			}
		}


		if(Input.GetMouseButtonDown(0))		
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;
			AnimacijaDugmeta (rez2dKamera, 0);

		}
		else if(Input.GetMouseButton(0))
		{
			// The list moves by the pointer's world y change since the press. Example: with the
			// list at 10, dragging up 25 gives 35, clamped to 31.
			float deltaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
			float novaPoz = Mathf.Clamp(pocetnaSlider.y + deltaMis, granicaDole, granicaGore);
			sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, novaPoz, sliderHolder.localPosition.z);

		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			// The tap window here is 0.15 s, slightly wider than the 0.14 s of the mini-games
			// menu.
			if (rez2dKamera == rez2dKamera2 && (Time.time - vremeKlika) < 0.15f)
			{
				KlikNa2DObjekat(rez2dKamera2);
			} 
			AnimacijaDugmeta (rez2dKamera, 1);
			
		}
		
	}


	void KlikNa2DObjekat(string imeObjekta)
	{
		PRISATORGameJUCall.GetInstance().logi("PrivacyEkran KlikNa2DObjekat imeObjekta:"+imeObjekta);
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{		
		if (on == 0)
		{
			// The release branch uses the name saved in pom at the press, not arg.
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
		if (Physics.Raycast(ray, out hit,30f)){									
			return hit.transform.name;
		} 			
		else {			
			return string.Empty;
		}
	}
}
