/*
 * Handles a minigame's end screen. On start it marks a minigame as played and logs an event
 * through Komunikacija. Each frame it turns taps into leaderboard, restart and quit actions,
 * acting only when press and release hit the same named object. Restart and quit first request an
 * interstitial through Komunikacija.
 */
using UnityEngine;

public class KrajIgrice : MonoBehaviour {

	public AudioSource KlikZvuk;
	/// <summary>
	/// Leaderboard index passed to GPlaySkripta.ShowLeaderBoard.
	/// </summary>
	public int KojaIgrica;
	private string rez, pom = string.Empty;
 	/// <summary>
 	/// Sent with both the logged event and the interstitial request.
 	/// </summary>
 	public string reklameParametar;
	public GameObject loader;

	public static int BrojSmrti = 1;
	// Use this for initialization
	void Start () {
        KontrolaEnergija.odigraoMiniIgricu = true;
        KontrolaEnergija.brojacPartijaMiniGames++;

        if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj",reklameParametar);
		}
	}
	
	void PustiReklame ()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("InterstitialReklame",reklameParametar);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The back key shows the loader unless the static flag on Komunikacija is set, in which
		// case a message goes to Komunikacija instead.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			
			if (!Komunikacija.Chartboost) 
			{
				loader.SetActive(true);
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
				// Dragging off the button before release cancels the action.
				if(rez == rez1)
				{
					if (rez1 == "LeaderboardDugme")
					{
						KlikZvuk.Play();
						if(GameObject.Find("GooglePlay") != null)
						{
							GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().ShowLeaderBoard(KojaIgrica);
						}
					}
					else if(rez1 == "RestartDugme")
					{
						PustiReklame();
						KlikZvuk.Play();
						// Reloads the current scene by index, so the minigame starts over.
						Application.LoadLevel(Application.loadedLevel);
					}
					else if(rez1 == "QuitDugme")
					{
						PustiReklame();
						KlikZvuk.Play();
						loader.SetActive(true);
					}
				}
			}
			// Runs on every release, even when the press hit nothing, so the last pressed button
			// is reset.
			AnimacijaDugmeta(rez, 1);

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
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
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
