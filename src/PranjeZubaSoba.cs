/*
 * Drives the tooth-brushing screen's HUD. On enable it hides a set of buttons and shows badges
 * with counts of new dress-up and bathroom decor items. On taps it routes to rooms, shops and
 * tools through the screen-flow controller. Press and release are matched by raycast name. Each
 * room destination and the back key first re-show the hidden buttons, and index 5 stays hidden
 * when the in-app purchase is owned.
 */
using UnityEngine;

public class PranjeZubaSoba : MonoBehaviour {
    public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
    public KontrolaZvuka kojiZvuk;
    public KontrolaAnimacija animacije;
    public EveryPlayKontrola everyPlay;
    public ScreenShotKontroler slikaj;

    public Camera HudCamera;
    /// <summary>
    /// Buttons hidden while this screen is active; index 5 is read directly when kupioInapp is
    /// true, so the array needs at least six entries then.
    /// </summary>
    public GameObject[] DugmiciUgasiti;
    private string rez2dKamera;
     public PozicijePandePoSobama pozPandePoSobama;
    public GameObject notifDresUp,notifDecor;
    /// <summary>
    /// Static flag that is true only after DressUpDugme was tapped from this screen; OnEnable
    /// clears it so each visit starts false.
    /// </summary>
    public static bool DressUpIzPranjaZuba=false;
    private string pom = string.Empty;

    void PodesiNotifikacijeNovihStvariDressUp(){
        // A count above zero shows the badge and writes the count into the TextMesh on its second
        // child; zero or less hides it. The count is fetched twice, once for the test and once for
        // the text.
        if(pozPandePoSobama.VratiNoveStvariDressUp() > 0){
            notifDresUp.SetActive(true);
            notifDresUp.transform.GetChild(1).GetComponent<TextMesh>().text =  "" + pozPandePoSobama.VratiNoveStvariDressUp();
        }else{
            notifDresUp.SetActive(false);
        }
    }
    void PodesiNotifikacijeNovihStvariDecorKupatilo(){
        // Same badge rule as above, applied to new bathroom decor items.
        if(pozPandePoSobama.VratiNoveStvariDecorKupatilo() > 0){
            notifDecor.SetActive(true);
            notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text =  "" + pozPandePoSobama.VratiNoveStvariDecorKupatilo();
        }else{
            notifDecor.SetActive(false);
        }
    }
		

    private void OnEnable()
    {
        // Cleared on every entry so the flag only reflects a dress-up opened during this visit.
        DressUpIzPranjaZuba = false;
        for (int i = 0; i < DugmiciUgasiti.Length; i++)
        {
            DugmiciUgasiti[i].SetActive(false);
        }
        // Badges are refreshed on each entry, so counts changed elsewhere show when the screen
        // reopens.
        PodesiNotifikacijeNovihStvariDressUp();
        PodesiNotifikacijeNovihStvariDecorKupatilo();
    }

    private void OnDisable()
    {

    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Back key dismisses an open Chartboost ad if there is one; otherwise it restores the
            // hidden buttons, re-hides index 5 for buyers and returns to the bathroom.
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {

                for (int i = 0; i < DugmiciUgasiti.Length; i++)
                {
                    DugmiciUgasiti[i].SetActive(true);
                }
                if (Komunikacija.kupioInapp)
                {
                    DugmiciUgasiti[5].SetActive(false);
                }
                kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
            }
        }
        if (Input.GetMouseButtonDown(0))
        { // pocetak pipova
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rezMouseUp = RaycastFunct2DCamera(Input.mousePosition);
            // A tap counts only when press and release hit the same object and its name contains
            // Dugme.
            if (rezMouseUp.Contains("Dugme") && rez2dKamera == rezMouseUp)
            {
                KlikNa2DObjekat(rezMouseUp);
            }
            AnimacijaDugmeta(rez2dKamera, 1);

        }
    }
    void KlikNa2DObjekat(string imeObjekta)
    {
        // Every name plays the click sound, including names no branch handles.
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "CloseDugme")
        {
            // Each room destination re-enables the hidden buttons first, so they are visible again
            // after leaving, since OnEnable turned them off.
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }
        else if (imeObjekta == "DnevnaSobaDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
        }
        else if (imeObjekta == "KuhinjaSobaDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
        }
        else if (imeObjekta == "KupatiloSobaDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }
        else if (imeObjekta == "SpavacaSobaDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
        }
        else if(imeObjekta == "DecorDugme"){
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
			kontrolaProtokaKrozEkrane.UpaliDecorSobuKupatilo();
        }
        else if (imeObjekta == "LevelDugme")
        {
            // Level info, screenshot, coin shop, dress-up and recording switch away without
            // re-showing the hidden buttons.
            kontrolaProtokaKrozEkrane.UpaliLevelInfo();
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
			TakeScreenshot();
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }
        else if (imeObjekta == "DressUpDugme")
        {
            // Flag is set before the switch so the dress-up screen can tell it was opened from
            // here.
            DressUpIzPranjaZuba = true;
            kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
        }
        else if (imeObjekta == "RecordVideosDugme")
        {
            // Listening is stopped and the record idle started before recording begins.
            animacije.UgasiSlushanje();
            animacije.PustiIdle("everyPlayRecord");
            everyPlay.SnimanjeDugme();
        }
        // Runs after every branch, so a room switch that re-showed index 5 hides it again for
        // buyers.
        if (Komunikacija.kupioInapp)
        {
            DugmiciUgasiti[5].SetActive(false);
        }
    }
		void TakeScreenshot(){
			slikaj.Slikaj();
		}
    void AnimacijaDugmeta(string arg, int on)
    { // Animacija dugmeta da se spusta kad se klikne na njega
        // An on value of 0 presses the named button and stores its name in pom; other values
        // release the stored one.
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
    }
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Ray through the HUD camera, up to 30 units; a miss yields an empty string, which never
        // matches a button.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
