using UnityEngine;

/// <summary>
/// The dialogs that only tell something: too tired, volume, subscribed, and the watch-video
/// question, whose yes starts the video. The x and the back key close them, and closing puts the
/// time scale back for the dialogs that were opened with the game paused.
/// </summary>
public class ObavestenjeDijalog : MonoBehaviour
{
	public Camera HudCamera;
	string rez2dKamera= string.Empty;

	public KontrolaZvuka kojiZvuk;
	public KontrolaDijaloga kontrolaDijaloga;

	void OnEnable()
	{
		KontrolaDijaloga.aktivanDijalog=true;
	}

	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog=false;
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
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(rez2dKamera==RaycastFunct2DCamera(Input.mousePosition))
			{
				KlikNa2DObjekat(rez2dKamera);
			}
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta== "xDugmeDijalog")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaDijaloga.UgasiDijaloge();
		}
		else if (imeObjekta== "YesDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "ostalo");
			}
			kontrolaDijaloga.UgasiDijaloge();
		}
	}

	string RaycastFunct2DCamera(Vector3  tach)
	{
		RaycastHit hit;

		Ray myRay=HudCamera.ScreenPointToRay(tach + Vector3.forward * (Kamera.distCamera-0.48f));

		if (Physics.Raycast(myRay, out hit, 30))
		{
			return hit.transform.name;
		}

		else
			return string.Empty;
	}
}
