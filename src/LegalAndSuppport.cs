/*
 * Routes taps on the legal and support screen's buttons. Update raycasts on press and on release
 * and accepts a click only when both hit the same object. KlikNa2DObjekat then plays sound 0 and
 * either opens settings or credits through kontrolaProtoka, or passes a request by SendMessage to
 * the object named "Komunikacija". Escape goes back to settings, except when the static
 * Komunikacija.Chartboost flag is set; in that case the object is asked to run SkloniChartboost
 * instead.
 */
using UnityEngine;
public class LegalAndSuppport : MonoBehaviour 
{
	public Camera HudCamera;
	string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	void Start () {
	}
	
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)){
			if (Komunikacija.Chartboost){
				if (GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else this.kontrolaProtoka.UpaliSettings();
		}

		if ( Input.GetMouseButtonDown( 0 ))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp( 0 ))
		{
			var curr = RaycastFunct2DCamera(Input.mousePosition);
			if (this.rez2dKamera == curr)
				this.KlikNa2DObjekat(curr);
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugmeLegalAndSupport")
		{
			this.kojiZvuk.PustiZvuk(0);
			this.kontrolaProtoka.UpaliSettings();
		}
		else if(imeObjekta == "ContactDugme")
		{
			this.kojiZvuk.PustiZvuk(0);
			// SendMessage calls the method named "RazneFunkcije" on that object's components and
			// passes "PosaljiMail" as its single argument.
			if(GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","PosaljiMail");
		}
		else if(imeObjekta == "PrivacyDugme"){
			this.kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("PrivacyPolicy");
		}
		else if(imeObjekta == "CreditsDugme"){
			this.kojiZvuk.PustiZvuk(0);
			this.kontrolaProtoka.UpaliCredits();
		}
		else if(imeObjekta == "FAQDugme")
		{
			this.kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("OtvoriFAQ");
		}
	}

	string pom = string.Empty;
	
	/// <summary>
	/// When on is 0, this stores the name and sets the Animator bool "dugmePritisnuto"; any other
	/// value clears the bool on the object stored at the last press, so calls must come in
	/// press-then-release order.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0) {	
			this.pom = arg;
			if(GameObject.Find(pom) != null) { if(GameObject.Find(pom).GetComponent<Animator>() != null) GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true); }
		}
		else {
			if(GameObject.Find(pom) != null) { if(GameObject.Find(pom).GetComponent<Animator>() != null) GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false); }
		}
	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{	
		RaycastHit hit;
		Vector3 forwardMouse = Vector3.forward * 4.71F;
		Ray ray = HudCamera.ScreenPointToRay(tach+forwardMouse);
		
		if (Physics.Raycast(ray, out hit, 30F))	return hit.transform.name;
		else return string.Empty;
	}
}
