/*
 * Runs the piano room. Each touch is raycast through the HUD camera. A key named "Nota" plus a
 * number plays the matching AudioSource, emits a coloured particle on each side and briefly lets
 * the avatar Animator leave playback mode. Three ten-slot arrays track which finger holds which
 * key, so held keys are drawn pressed and sliding onto a new key plays it. Buttons close the room,
 * open the coin shop or take a screenshot. OnEnable and OnDisable switch the avatar between this
 * room's animation and idle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SviranjeSoba:MonoBehaviour
{

public		Gradient      gradientPar;
public		ParticleSystem parLevo;
public		ParticleSystem parDesno;
	     

public		KontrolaAnimacija animacije;
public   	KontrolaZvuka kojiZvuk;
public		KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
public		ScreenShotKontroler slikaj;

public 		Transform HolderPiano;
public		GameObject[] NoteNeaktivne;
public		GameObject[] NoteAktivne;

string rez = string.Empty;

public Camera HudCamera;

public  	Animator AvatarAnim;

public		AudioSource[] Note;

/// <summary>
/// Indexed by fingerId; holds the note that finger presses, or -1 for none.
/// </summary>
private		int[] pomNote;
/// <summary>
/// Indexed by touch position in Input.GetTouch order; holds that touch's fingerId, or -2.
/// </summary>
private		int[] pomTouches;

private		float duzineNota;

/// <summary>
/// Per-frame scratch indexed by fingerId: 11 marks a finger still touching and -3 marks none.
/// </summary>
private		int[] pomZaPrepisivanje;

	void OnEnable()
	{
		animacije.ZaustaviCekanje(1);
		
		animacije.UgasiSlushanje();
		
		AvatarAnim.SetInteger("BrojAnimacije",50);
		// After 0.1 s the avatar is put into playback mode; PustiNotu and OnDisable take it out
		// again.
		StartCoroutine("UgasiAnimator");
	}
	
	IEnumerator UgasiAnimator()
	{
		yield return new WaitForSeconds(0.1f);
		AvatarAnim.StartPlayback();
	}
	
	void OnDisable()
	{
		StopCoroutine("UgasiAnimator");
		AvatarAnim.StopPlayback();
		animacije.PustiIdle("klavirSoba");
	}

	void Start()
	{
		PodesiScale();
		


		pomNote = new int[10] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1};
		pomTouches = new int[10] { -2, -2, -2, -2, -2, -2, -2, -2, -2, -2};
		pomZaPrepisivanje = new int[10] { -3, -3, -3, -3, -3, -3, -3, -3, -3, -3};

	}
	
	private void  PodesiScale()
	{
		float screenWidth = (float)Screen.width;
		float screenHeight = (float)Screen.height;
		
		float screenAspect = screenWidth / screenHeight;
		// Pieces are scaled against a 9:16 layout: 1080x1920 gives 1.0, and 1080x2340 gives 0.4615
		// / 0.5625 ≈ 0.82, which shrinks the piano.
		float objAspect = 0.5625f;//9:16
		float widthCorrection = screenAspect / objAspect;
		
		HolderPiano.localScale = new Vector3( widthCorrection, widthCorrection, 1);
	}
	
	public void PustiNotu(int nota)
	{
		// Notes are 1-based, so note 1 plays Note[0]; Stop before Play restarts a note that is
		// still sounding.
		Note[nota-1].Stop();
		Note[nota-1].Play();

		// Restarting the coroutine resets the 0.461 s window from the latest note, so quick
		// playing keeps the avatar out of playback.
		StopCoroutine("CekajAnim");
		StartCoroutine("CekajAnim");
		
		parLevo.startColor = gradientPar.Evaluate(Random.Range(0f, 1f));
		parDesno.startColor = gradientPar.Evaluate(Random.Range(0f, 1f));
		parLevo.Emit(1);
		parDesno.Emit(1);
	}

	IEnumerator CekajAnim()
	{
		AvatarAnim.StopPlayback();
		
		yield return new WaitForSeconds(0.461f);
		
		AvatarAnim.StartPlayback();
	}
	
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// When Chartboost is flagged, Escape sends SkloniChartboost to the Komunikacija object
			// instead of leaving the room.
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
			}
		}
		
		for(int i =0; i < Input.touchCount; i++)
		{
			Touch TouchTemp = Input.GetTouch(i);
            int fingerId = TouchTemp.fingerId;
            pomTouches[i] = fingerId;
            
            if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				rez = RaycastFunct(Input.GetTouch(i).position);
				
				if (rez.Contains("Nota"))
		        {
					// Example: "Nota12" gives Substring(4) = "12", which becomes note 12.
					int  notaKlik = int.Parse(rez.Substring(4));
					
					pomNote[fingerId] = notaKlik;
					
					PustiNotu(notaKlik);
				}
		        else
		        if (rez == "CloseSviranjeDuggme")
		        {
					AnimacijaDugmeta(rez,0);
		        
			        kojiZvuk.PustiZvuk(0);
			
					Debug.Log("klik na close");
					
					kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
		        }
		        else
		        if (rez == "CoinsHolderDugme")
		        {
					AnimacijaDugmeta(rez,0);
		        
			        kojiZvuk.PustiZvuk(0);
					
					kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		        }
		        else
		        if (rez == "ScreenshotDugme")
		        {
					AnimacijaDugmeta(rez,0);
		          	kojiZvuk.PustiZvuk(58);

                    slikaj.Slikaj();
                }
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Moved)
			{
				rez = RaycastFunct(Input.GetTouch(i).position);
				
				if (rez.Contains("Nota"))
		        {
					int  notaKlik = int.Parse(rez.Substring(4));
					
					// A finger sliding within one key plays nothing more; crossing onto a
					// different key plays it once and records it.
					if(pomNote[fingerId] != notaKlik)
					{
						pomNote[fingerId] = notaKlik;
					
						PustiNotu(notaKlik);	
					}
				}
				// Every move releases the button that was shown pressed.
				AnimacijaDugmeta(rez,1);
			}
		}
		
		//Reset niza za prazno
		if(Input.touchCount == 0)
		{
			// With no touches, every slot goes back to its empty value.
			for(int i =0; i < 10; i++)
			{
            	pomNote[i] = -1;
            	pomTouches[i] = -2;
            	pomZaPrepisivanje[i] = -3;
            }
		}
		
		// Keys are numbered from 1; key i is drawn pressed while any finger's slot holds i.
		for(int i =1; i <= NoteAktivne.Length; i++)
		{
			bool jesteAktivna = false;
			
			for(int j =0; j < 10; j++)
			{
	            if (pomNote[j] == i)
				{
					jesteAktivna = true;
				}
	        }
	        if (jesteAktivna)
			{
				NoteAktivne[i-1].SetActive(true);
				NoteNeaktivne[i-1].SetActive(false);
			}
			else
			{
				NoteAktivne[i-1].SetActive(false);
				NoteNeaktivne[i-1].SetActive(true);
			}
		}
		
		// Clears touch positions that are not in use this frame.
		for(int i = Input.touchCount; i < 10; i++)
		{
            pomTouches[i] = -2;
        }
		
        for(int i =0; i < 10; i++)
		{
            pomZaPrepisivanje[i] = -3;
        }
		
		// Marks the fingerId of each current touch; the other ids stay at -3.
		for(int i =0; i < Input.touchCount; i++)
		{
            pomZaPrepisivanje[pomTouches[i]] = 11;
        }
        
        // Releases the note of any finger no longer touching. Example: fingers 0 and 1 hold notes
        // 3 and 5 and finger 0 lifts; pomTouches[0] becomes 1, only id 1 is marked, and pomNote[0]
        // becomes -1.
        for(int i =0; i < 10; i++)
		{
            if(pomZaPrepisivanje[i] < 0)
            {
            	pomNote[i] = -1;
            }
        }
	}
	
	string RaycastFunct(Vector3 tach)
    {
      	RaycastHit hit;
       	Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
       	
        // A miss within 30 units returns an empty string, which contains no "Nota" and matches no
        // button.
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
    
    string pom = string.Empty;
    /// <summary>
    /// pom keeps the name of the last pressed button; releasing clears the flag on that object.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null)
			{
				if (GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if (GameObject.Find(pom) != null)
			{
				if (GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
}
