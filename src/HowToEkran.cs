/*
 * Handles this screen's two buttons by matching press and release raycasts through HudCamera:
 * xDugmeHowToPlay and Escape go to settings, and TutorijalDugme loads scene 10.
 */
using UnityEngine;

public class HowToEkran : MonoBehaviour {

	public Camera HudCamera;
	string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	string pom = string.Empty;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Komunikacija.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}	
			} else {
				// Escape opens settings only when no active object is named "2ToTiredDialog",
				// since GameObject.Find skips inactive objects; when Komunikacija.Chartboost is
				// set, SkloniChartboost is sent instead.
				if (GameObject.Find ("2ToTiredDialog") == null) {
					kontrolaProtoka.UpaliSettings ();
				}
			}
		}

		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0)) {
			string rezLok = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rezLok){
				KlikNa2DObjekat(rezLok);
			} 
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta.Equals ("xDugmeHowToPlay")) {
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSettings();
		}

		else if (imeObjekta.Equals ("TutorijalDugme")) {
			Debug.Log ("TutorijalDugme");
			kojiZvuk.PustiZvuk (0);
			// moguNotifikacije is cleared before Application.LoadLevel(10) replaces the current
			// scene by build index.
			Komunikacija.moguNotifikacije = false;
			Application.LoadLevel (10);
			////loadTezorijal////
		}
	}
		
	///Animacija dugmeta
	void AnimacijaDugmeta(string arg, int on){
		// Release clears dugmePritisnuto on the object stored in pom at press time, not on the
		// object under the pointer now.
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}
			}
		} else {
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}
			}
		}
	}

	string RaycastFunct2DCamera(Vector3 tach2D){
		RaycastHit objekat;
		Ray zrak = HudCamera.ScreenPointToRay(tach2D+Vector3.forward*4.71f); //4.71
		if (Physics.Raycast (zrak, out objekat, 30f)) {
			return objekat.transform.name;
		}
		return string.Empty;
	}
}
