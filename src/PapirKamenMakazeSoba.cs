/*
 * Runs a rock-paper-scissors round against the panda. A tap on one of three HUD buttons picks the
 * player's hand (1 paper, 2 rock, 3 scissors). The Igra coroutine then hides the buttons, draws a
 * random hand for the panda and plays the matching animations and icons. When the player wins it
 * awards a coin, then restores the buttons. Update turns press and release raycasts into button
 * clicks, and OnEnable and OnDisable reset the panda and the round so the screen opens idle.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class PapirKamenMakazeSoba : MonoBehaviour
{
    public Transform Panda3DModel;
    public Transform Velicina3DModela;
    public GameObject[] IgracIkonice,KucheIkonice;
    public GameObject PKMDugmici;
    public KontrolaAnimacija animacije;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public GameObject novcic;
    public GameObject ZvezdiceNovcic;
    public Camera HudCamera;
    /// <summary>
    /// Static flag set when the coin shop is opened from this screen, so code outside this class
    /// can read where the shop was opened from.
    /// </summary>
    public static bool shopIzPKM = false;

    /// <summary>
    /// Name of the object under the pointer at press time; a release counts as a click only on that
    /// same object.
    /// </summary>
    private string rez2dKamera;
    public GameObject pkmTutorijal;
    /// <summary>
    /// Name of the button pressed down, kept so its pressed animation can be released even if the
    /// pointer has moved off it.
    /// </summary>
    private string pom = string.Empty;

    /// <summary>
    /// Stops any waiting or listening animation and all sounds before sizing the panda and
    /// switching it to the game's idle pose.
    /// </summary>
    private void OnEnable(){
		animacije.ZaustaviCekanje(0);
		animacije.UgasiSlushanje();
		kojiZvuk.ZaustaviSveZvuke();
        PodesiVelicinuPande();
        animacije.PKMIdle();
    }
    void PodesiVelicinuPande(){
        // Stored size level defaults to 1; only values 1 to 6 move the model to the origin and
        // apply a scale, and any other value leaves position and scale as they are.
        int velicinaPande = PlayerPrefs.GetInt("VelicinaPande",1);
        if(velicinaPande == 1){
            Panda3DModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel1;
        }else if(velicinaPande == 2){
            Panda3DModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel2;
        }else if(velicinaPande == 3){
            Panda3DModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel3;
        }else if(velicinaPande == 4){
            Panda3DModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel4;
        }else if(velicinaPande == 5){
            Panda3DModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel5;
        }else if(velicinaPande == 6){
            Panda3DModel.position = Vector3.zero;
            Velicina3DModela.localScale = PozicijePandePoSobama.SkaleVel6;
        }
        // Rotation is reset for every size value, including ones outside 1 to 6.
        Velicina3DModela.eulerAngles = Vector3.zero;
    }
    private void OnDisable()
    {
        // Stopping both coroutines by name cancels a round or a coin reward interrupted by leaving
        // the screen; the icons are then hidden and the choice buttons shown so the next visit
        // starts clean.
        StopCoroutine("UgasiNovcic");
        if(novcic != null)
            novcic.SetActive(false);
        StopCoroutine("Igra");
        for (int i = 0; i < 3; i++)
        {
            IgracIkonice[i].SetActive(false);
            KucheIkonice[i].SetActive(false);
        }
        PKMDugmici.SetActive(true);
    }
    public void Odabir(int izbor)
    {
        // Started by name so OnDisable can stop it with StopCoroutine("Igra"); izbor must be 1 to
        // 3 because Igra indexes IgracIkonice with izbor-1.
        StartCoroutine("Igra", izbor);
    }

    IEnumerator Igra(int odabir)
    {
        // Hiding the buttons keeps a second round from starting while this one runs.
        PKMDugmici.SetActive(false);
        IgracIkonice[odabir-1].SetActive(true);
        // Integer Range excludes the upper bound, so the panda's hand is 1, 2 or 3, numbered the
        // same way as the player's.
        int random = UnityEngine.Random.Range(1, 4);
        if (random == 1)
        {
            animacije.PKMIzabraoPapir();
            KucheIkonice[0].SetActive(true);
            yield return new WaitForSeconds(1.5f);
        }
        else if (random == 2)
        {
            animacije.PKMIzabraoKamen();
            KucheIkonice[1].SetActive(true);
            yield return new WaitForSeconds(1.5f);
        }
        else if (random == 3)
        {
            animacije.PKMIzabraoMakaze();
            KucheIkonice[2].SetActive(true);
            yield return new WaitForSeconds(1.5f);
        }
        // Total pause before the result is 2 seconds: 1.5 in the chosen branch plus this 0.5.
        yield return new WaitForSeconds(0.5f);

        // A coin is given exactly when the player's hand beats the panda's, always paired with
        // PKMIzgubio: paper (1) over rock (2), rock (2) over scissors (3), scissors (3) over paper
        // (1). For example, odabir 2 and random 3 falls to the else branch below and shows the
        // coin.
        if (odabir == random)
        {
            animacije.PKMNereseno();
        }
        else if (odabir == 1)// papir
        {
            if (random == 2)
            {
                animacije.PKMIzgubio();
                PrikaziNovcic();
            }
            else
            {
                animacije.PKMPobedio();
            }
        }
        else if (odabir == 2)// kamen
        {
            if (random == 1)
            {
                animacije.PKMPobedio();
            }
            else
            {
                animacije.PKMIzgubio();
                PrikaziNovcic();
            }
        }
        else if (odabir == 3)// makaze
        {
            if (random == 1)
            {
                animacije.PKMIzgubio();
                PrikaziNovcic();
            }
            else
            {
                animacije.PKMPobedio();
            }
        }
        // After 2 seconds of result animation the panda returns to idle, and all icons are cleared
        // before the buttons reappear for the next round.
        yield return new WaitForSeconds(2f);
        animacije.PKMIdle();
        for (int i = 0; i < 3; i++)
        {
            IgracIkonice[i].SetActive(false);
            KucheIkonice[i].SetActive(false);
        }
        PKMDugmici.SetActive(true);
    }

    void PozoviReklame()
    {
        // Find runs a second time for SendMessage; the guard only skips the call when no active
        // object named Komunikacija exists.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("InterstitialReklame", "PapirKamenMakaze");
        }
    }

    void Start()
    {

    }
    void PrikaziNovcic()
    {
        // Started by name so OnDisable can cancel a reward still in progress.
        StartCoroutine("UgasiNovcic", 3f);
    }
    IEnumerator UgasiNovcic(float time)
    {
        // Shows the coin with sound 24; after 0.7 seconds it spawns the star effect, hides the
        // coin, parks its first child at x 100 and adds 5 to the coin total.
        novcic.SetActive(true);
        kojiZvuk.PustiZvuk(24);
        yield return new WaitForSeconds(0.7f);
        Instantiate(ZvezdiceNovcic);
        novcic.SetActive(false);
        novcic.transform.GetChild(0).position = new Vector3(100, 0, 0);
        CoinsKontroler.brojKoina += 5;
    }
    void Update()
    {
        // Back key first dismisses an open Chartboost ad through the Komunikacija object;
        // otherwise it closes the tutorial if shown, and only then leaves for the mini games
        // screen.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                if (pkmTutorijal.activeInHierarchy)
                {
                    pkmTutorijal.SetActive(false);
                }
                else
                    kontrolaProtoka.UpaliMiniGames();
            }
        }

        if (Input.GetMouseButtonDown(0))
        { // pocetak pipova
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string temp = RaycastFunct2DCamera(Input.mousePosition);
            // A tap counts only when press and release hit the same object and its name contains
            // Dugme; the empty result of a miss never contains it.
            if (temp.Contains("Dugme") && rez2dKamera == temp)
            {
                KlikNa2DObjekat(temp);
            }
            // The pressed animation is released for the press-time button whether or not the tap
            // counted.
            AnimacijaDugmeta(rez2dKamera, 1);

        }
    }
    void KlikNa2DObjekat(string imeObjekta)
    {
        // Click sound plays for every name passed in, even names no branch handles.
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "PapirDugme")
        {
            Odabir(1);
        }
        else if (imeObjekta == "KamenDugme")
        {
            Odabir(2);
        }
        else if (imeObjekta == "MakazeDugme")
        {
            Odabir(3);
        }
        else if (imeObjekta == "TutorialPKMDugme")
        {
            pkmTutorijal.SetActive(false);
        }
        else if (imeObjekta == "ClosePKMDugme")
        {
            PozoviReklame();
            kontrolaProtoka.UpaliMiniGames();
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            kojiZvuk.PustiZvuk(0);
            // Flag is set before switching so the shop can tell it was opened from here.
            shopIzPKM = true;
            kontrolaProtoka.UpaliShopZaCoins();
        }
    }
    void AnimacijaDugmeta(string arg, int on)
    { // Animacija dugmeta da se spusta kad se klikne na njega
        // An on value of 0 marks the named button pressed and remembers it in pom; any other value
        // releases the button remembered at press time and ignores arg.
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Casts a ray from the HUD camera through the pointer, limited to 30 units; the first
        // collider hit supplies the object's name, and a miss returns an empty string.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
