/*
 * Offers the player a health potion from a saved stock. OnEnable loads four potion counters and
 * shows slot 0. A click on HealthDugme spends one potion and calls energije, or opens the fridge
 * screen when the stock is empty. OnDisable saves the counters back. A click only counts when the
 * press and release raycasts from HudCamera hit the same object.
 */
using UnityEngine;

public class BolestanDijalog : MonoBehaviour 
{

	public Camera HudCamera;
	string rez2dKamera= string.Empty;

	public TextMesh brojPotionaText;



	public static bool zaMiniGames=false;
	public static bool izHowToPlay=false;



	public KontrolaZvuka kojiZvuk;
	public KontrolaEnergija energije;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;
	Komunikacija kom;

	/// <summary>
	/// Set only when a potion was spent while the dialog was open. OnEnable clears it, and
	/// OnDisable reads it to decide whether to play sound 59.
	/// </summary>
	bool popionLek=false;
	int[] kolicinaNamirnicaPotions = new int[4];

	string pom = string.Empty;


	void Start()
	{
		SYXGameJUCall.GetInstance().logi ("BolestanDijalog Start 111 ");

	}


	void OnEnable()
	{
		SYXGameJUCall.GetInstance().logi ("BolestanDijalog OnEnable 111 ");

		popionLek=false;

		KontrolaDijaloga.aktivanDijalog=true;
		// Reads four ints with a default of 0, so on a first run the dialog shows 0 and a
		// HealthDugme click goes to the fridge branch.
		kolicinaNamirnicaPotions=PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4);
		brojPotionaText.text =kolicinaNamirnicaPotions[0].ToString();

	}

	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog=false;

		// The counters are saved here rather than on click, so the decrement made in
		// KlikNa2DObjekat is kept whenever the dialog is disabled. For example, a stock of 3
		// becomes 2 in storage.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions",kolicinaNamirnicaPotions);

		if(popionLek)
		{
			kojiZvuk.PustiZvuk(59);
		}


	}


	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{

				kontrolaDijaloga.UgasiDijaloge();
			}
		}


		if(Input.GetMouseButtonDown(0))
		{

			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKameraUp=RaycastFunct2DCamera(Input.mousePosition);
			// The press name is compared with the release name. Pressing HealthDugme and releasing
			// elsewhere gives no click, though the button still animates back up.
			if(rez2dKamera==rez2dKameraUp)
			{
				KlikNa2DObjekat(rez2dKameraUp);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}


	}



	void KlikNa2DObjekat(string imeObjekta)
	{
		SYXGameJUCall.GetInstance().logi("BolestanDijalog KlikNa2DObjekat imeObjekta： "+imeObjekta);
		if (imeObjekta== "xDugmeHealth")
		{
			kojiZvuk.PustiZvuk(0); 
			kontrolaDijaloga.UgasiDijaloge();

		}

		else if (imeObjekta== "HealthDugme")
		{

			if(kolicinaNamirnicaPotions[0]>0)
			{
				popionLek=true;

				if(GameObject.Find("Komunikacija")!=null)
				{
					kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
				}

			
				if(kom!=null)
				{
					kom.LogujFlurryDogadjaj("PopioPotionHealthIzDijaloga");
				}


				// The counter drops before UgasiDijaloge is called, so the lowered value is what
				// OnDisable saves if that call disables this dialog.
				kolicinaNamirnicaPotions[0]-=1;
				energije.PopioPotionHealth();
				kontrolaDijaloga.UgasiDijaloge();

			}
			else
			{
				popionLek=false;
				kojiZvuk.PustiZvuk(0);
				kontrolaProtoka.UpaliFrizider();
				kontrolaDijaloga.UgasiDijaloge();
			}

		}
		


	}



	void AnimacijaDugmeta(string arg, int on)
	{
		if(on==0)
		{
			pom=arg;
			if(GameObject.Find(pom)!=null&&GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);

			}
		}
		else
		{
			if(GameObject.Find(pom)!=null&&GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				
			}
		}
	}


	string RaycastFunct2DCamera(Vector3  tach)
	{
		
		RaycastHit hit;
		
		if (Physics.Raycast(HudCamera.ScreenPointToRay(tach + Vector3.forward * (Kamera.distCamera-0.48f)), out hit, 30))
		{
			return hit.transform.name;
		}
		
		else
			return string.Empty;
	}
	
}
