/*
 * Runs the piano-playing screen. On enable it logs the screen, stops all sounds, turns the pet 5
 * degrees, and every 15 s (first after 15 s) shows a coin for 0.7 s, then spawns a star effect and
 * adds 5 coins. Disabling resets the rotation, cancels the timer and hides the coin.
 */
using UnityEngine;
using System.Collections;

public class SviranjeKlaviraSoba : MonoBehaviour
{

  public Transform PandaModel;
  public KontrolaEnergija energije;
  private Komunikacija kom;
  public KontrolaZvuka kojiZvuk;

  public GameObject novcic;
  public GameObject zvezdiceEfekat;

  private void OnEnable()
  {
    if (GameObject.Find("Komunikacija") != null)
    {
      kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
    }
    if (kom != null)
    {
      kom.LogujFlurryDogadjaj("SviranjeKlaviraEkran");
    }
    kojiZvuk.ZaustaviSveZvuke();
    PandaModel.eulerAngles = new Vector3(0,5,0);
    InvokeRepeating("DodajNovcice", 15, 15);
  }

  private void OnDisable()
  {
    PandaModel.eulerAngles = new Vector3(0, 0, 0);
    CancelInvoke("DodajNovcice");
    if(novcic != null){
      novcic.SetActive(false);
    }    
  }

  private void DodajNovcice(){
    StartCoroutine("DajNovcic", 0.7f);
  }

  private IEnumerator DajNovcic(float time)
  {
    novcic.SetActive(true);
    kojiZvuk.PustiZvuk(24);    
    yield return new WaitForSeconds(time);      
    Instantiate(zvezdiceEfekat);
    novcic.SetActive(false);
    novcic.transform.GetChild(0).position = new Vector3(100, 0, 0);
    CoinsKontroler.brojKoina += 5;
  }
}
