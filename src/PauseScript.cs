/*
 * Drives the pause menu. It resumes on the back key or a resume button, restarts or exits through
 * buttons, and swaps to the how-to panel. Every way out sets Time.timeScale back to 1, because the
 * game froze it at 0 and the value persists across scene loads. Buttons act only when press and
 * release hit the same named object.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

	/// <summary>
	/// Build index of the scene whose controller also needs Odpauziraj on resume.
	/// </summary>
	private const int ScenaColorSwitch = 11;
	public AudioSource KlikZvuk;
	private string rez, pom = string.Empty;
	public GameObject HUD, sveMaster, sveMasterTut, loader;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			
			if (!Komunikacija.Chartboost) 
			{
				// The back key resumes: it restores time and the HUD before this menu disables
				// itself.
				Time.timeScale = 1;
				HUD.SetActive(true);
				
				if(Application.loadedLevel == ScenaColorSwitch)
				{
					OdPauzirajZaColorSwitch();
				}
				
				this.gameObject.SetActive(false);
			}
			else
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty)
			{
				AnimacijaDugmeta(rez, 0);
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			
			if(rez != string.Empty)
			{
				string rez1 = RaycastFunct(Input.mousePosition);
				if(rez == rez1)
				{
					IxleNexJUCall.GetInstance().logi("PauseScript  Update :text"+rez1);
					if (rez1 == "RestartDugme")
					{
						KlikZvuk.Play();
						Time.timeScale = 1;
						Application.LoadLevel(Application.loadedLevel);
					}
					else if(rez1 == "ExitDugme")
					{
						KlikZvuk.Play();
						Time.timeScale = 1;
						loader.SetActive(true);
					}
					else if(rez1 == "ResumeDugme")
					{
						KlikZvuk.Play();
						Time.timeScale = 1;
						HUD.SetActive(true);
						this.gameObject.SetActive(false);
					}
					else if(rez1 == "ResumeDugme1")
					{
						// Unlike ResumeDugme, this button also calls the extra unpause when in
						// scene 11.
						KlikZvuk.Play();
						Time.timeScale = 1;
						HUD.SetActive(true);
						if(Application.loadedLevel == ScenaColorSwitch)
						{
							OdPauzirajZaColorSwitch();
						}
						this.gameObject.SetActive(false);
					}
					else if(rez1 == "HowToDugme")
					{
						// Shows the tutorial panel in place of the menu; time stays frozen.
						KlikZvuk.Play();
						sveMasterTut.SetActive(true);
						sveMaster.SetActive(false);
					}
				}
			}
			AnimacijaDugmeta(rez, 1);
			
		}
	}
	
	void OdPauzirajZaColorSwitch()
	{
		// Calls TapTheColorKontroler.Odpauziraj on the object named HolderTapTheColor, if that
		// object exists.
		if(GameObject.Find("HolderTapTheColor") != null)
		{
			GameObject.Find("HolderTapTheColor").GetComponent<TapTheColorKontroler>().Odpauziraj();
		}
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;
			if(GameObject.Find (pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
