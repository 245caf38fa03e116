/*
 * Lays out four energy buttons across the HUD camera's width and hides the no-ads button once
 * Komunikacija.kupioInapp is set. Start checks the purchase, and all three public methods can be
 * called again later.
 */
using UnityEngine;

public class DugmiciSredina : MonoBehaviour {

   public Camera HUDCamera;
   public Transform[] dugmiciEnergija;
   public GameObject dugmeNoAds;
   
	void Start () {
	 ProveriDaLiJeIgraKupljena();
	}
	

    public void ProveriDaLiJeIgraKupljena()
{
    if (Komunikacija.kupioInapp)
    {
        dugmeNoAds.SetActive(false);
    }
    else
    {
        dugmeNoAds.SetActive(true);
    }
}

  /// <summary>
  /// The outer buttons sit at the left edge plus 0.57 and the right edge minus 0.7 in scene 10, or
  /// minus 1.85 elsewhere; the inner two sit a third of the span in from each end. For example,
  /// edges at -5 and 5 outside scene 10 give -4.43, about -1.90, about 0.62 and 3.15. The array
  /// needs at least four entries, and each button's y and z are kept.
  /// </summary>
  public void PodesiDugmice()
  {
    float pozicijaDesno = 0;
    
    if(Application.loadedLevel == 10)
        {
         pozicijaDesno= HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x-0.7f; 
        }
        else
        {
          pozicijaDesno= HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x-1.85f;
        }
   
    float poslednjaLeva = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x+ 0.57f;
    
    dugmiciEnergija[0].position = new Vector3(poslednjaLeva, dugmiciEnergija[0].position.y, dugmiciEnergija[0].position.z); 

    float razmak = (pozicijaDesno - poslednjaLeva)/3f;
    dugmiciEnergija[1].position = new Vector3(poslednjaLeva+razmak, dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z);  
    dugmiciEnergija[2].position = new Vector3(pozicijaDesno-razmak, dugmiciEnergija[2].position.y, dugmiciEnergija[2].position.z);  
    dugmiciEnergija[3].position = new Vector3(pozicijaDesno, dugmiciEnergija[3].position.y, dugmiciEnergija[3].position.z);  
    

  }

/// <summary>
/// Same spacing, with a 0.57 margin on both sides regardless of the loaded scene.
/// </summary>
public void PodesiDugmiceTeretana()
  {
    float pozicijaDesno = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x-0.57f; 
    float poslednjaLeva = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x+ 0.57f;
    
    dugmiciEnergija[0].position = new Vector3(poslednjaLeva, dugmiciEnergija[0].position.y, dugmiciEnergija[0].position.z); 

    float razmak = (pozicijaDesno - poslednjaLeva)/3f;
    dugmiciEnergija[1].position = new Vector3(poslednjaLeva+razmak, dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z);  
    dugmiciEnergija[2].position = new Vector3(pozicijaDesno-razmak, dugmiciEnergija[2].position.y, dugmiciEnergija[2].position.z);  
    dugmiciEnergija[3].position = new Vector3(pozicijaDesno, dugmiciEnergija[3].position.y, dugmiciEnergija[3].position.z);  
    

  }
}
