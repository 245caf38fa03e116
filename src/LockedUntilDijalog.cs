/*
 * Runs a dialog with a close button and a buy button. The buy button asks kontrolaNovcica whether
 * the player has novaCena coins. With enough coins it closes the dialogs; otherwise it opens the
 * not-enough-coins dialog. Press and release are matched by raycast name before a click is
 * handled.
 */
using UnityEngine;

public class LockedUntilDijalog : MonoBehaviour 
{
	public CoinsKontroler kontrolaNovcica;

	public Camera HudCamera;
	string rez2dKamera= string.Empty;
	int novaCena;

	public TextMesh brojLevela;
	public TextMesh cena;


	public GameObject DnevnaSobaDecor;
	public GameObject KuhinjaSobaDecor;
	public GameObject KupatiloSobaDecor;
	public GameObject SpavacaSobaDecor;
	public GameObject DressUpSoba;

	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;

	string pom = string.Empty;
	void OnEnable()
	{
		// This is a shared static flag. Each dialog shown here sets it on enable and clears it on
		// disable.
		KontrolaDijaloga.aktivanDijalog=true;

		PodesiSe ();

	}
	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog=false;

	}

	public void PodesiSe()
	{

	}


	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// While Komunikacija.Chartboost is set, Escape sends SkloniChartboost to the
			// Komunikacija object and leaves this dialog open.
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
			if(rez2dKamera==rez2dKameraUp)
			{
				KlikNa2DObjekat(rez2dKameraUp);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
		
		
	}
	
	
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		
		if (imeObjekta== "xDugme")
		{
			kojiZvuk.PustiZvuk(0); 
			kontrolaDijaloga.UgasiDijaloge();

		}
		
		else if (imeObjekta== "BuyNowDugme")
		{

			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(novaCena))
			{
				kontrolaDijaloga.UgasiDijaloge();
			}
			else
			{
				kojiZvuk.PustiZvuk(0); 
				Debug.Log ("NEMa PARA OTVARAM SHOP");
				kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
			}

		}
			
	
		
	}
	
	
	
	/// <summary>
	/// pom keeps the name taken at press, so the release call (on other than 0) resets the same
	/// button's dugmePritisnuto even if the pointer moved off it.
	/// </summary>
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

		// Returns the name of the first collider hit within 30 units along the HUD camera ray, or
		// an empty string on a miss.
		Ray myRay=HudCamera.ScreenPointToRay(tach + Vector3.forward * (Kamera.distCamera-0.48f));

		if (Physics.Raycast(myRay, out hit, 30))
		{

			return hit.transform.name;
		}
		
		else
			return string.Empty;
	}
	
}
