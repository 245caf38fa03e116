/*
 * Lets the player name their pet through the on-screen keyboard. The name is stored under
 * PlayerPrefs key "imePande", defaults to "Panda" and is shown in imeSlonaTXT. Update polls the
 * keyboard text every frame and saves it. It also turns pointer press and release on HudCamera
 * into clicks, which run after a short delay. Leaving by Escape, xDugme or OkDugme follows one
 * rule: the first time, recorded by the "PrikazaoReward" key, it shows RewardDijalog and hides
 * this screen; after that it activates loader instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class NameYourPat : MonoBehaviour {
    public GameObject loader;
    public KontrolaZvuka zvuk;
    string rez2dKamera;
    public Camera HudCamera;
    public GameObject kontrolaAnimacije;
    TouchScreenKeyboard keyboard;
    string imeSlona = "Panda";
    public TextMesh imeSlonaTXT;
    public GameObject RewardDijalog;
    private Komunikacija kom;

    void OnEnable()
    {
        // In test mode the marker key is removed on every enable, so the reward dialog appears
        // again on the next exit.
        if (Komunikacija.test)
        {
            PlayerPrefs.DeleteKey("PrikazaoReward");
        }

        kontrolaAnimacije.SetActive(false);
        UpaliTastaturu();
    }
    void UpaliTastaturu()
    {
        imeSlona = PlayerPrefs.GetString("imePande", "Panda");
        imeSlonaTXT.text = imeSlona + "";
        TouchScreenKeyboard.hideInput = true;
        // The keyboard opens with the stored name as its starting text. The flags turn off
        // autocorrection, multiline and secure input and turn on alert mode, and hideInput hides
        // the keyboard's own input field.
        keyboard =  TouchScreenKeyboard.Open(imeSlona, TouchScreenKeyboardType.Default, false, false, false, true);
        if (!keyboard.active)
        {
            Debug.Log("aktivira keyboardddddddddddd");
            keyboard.active = true;
        }

    }
    public void UgasiTastaturu()
    {
        // Needs keyboard to have been opened by UpaliTastaturu; OnEnable does that.
        keyboard.active = false;
    }

    // Update is called once per frame
    void Update()
    {



        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (keyboard != null)
            {
                if (keyboard.active)
                {
                    UgasiTastaturu();
                }
            }

             if (!PlayerPrefs.HasKey("PrikazaoReward"))
                {
                    PlayerPrefs.SetString("PrikazaoReward", "sadsa");
                    this.RewardDijalog.SetActive(true);
                    this.gameObject.SetActive(false);
                }
                else
                {
                    loader.SetActive(true);
                }
 
        }

        if (Input.GetMouseButtonDown(0))
        {

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2d = RaycastFunct2DCamera(Input.mousePosition);

            // Press and release must hit the same object name. A double miss passes an empty name,
            // which still plays the click sound.
            if (rez2dKamera == rez2d)
            {
                KlikNa2DObjekat(rez2d);
            }
        }

        if (TouchScreenKeyboard.isSupported && keyboard != null)
        {

            // Names of 1 to 13 characters are shown and saved as typed. Longer text saves only its
            // first 13 characters, so a 15-character entry saves 13, and the label is left
            // unchanged. Empty text shows and saves "Panda".
            if (keyboard.text.Length < 14 && keyboard.text.Length > 0)
            {
                imeSlonaTXT.text = keyboard.text + "";
                imeSlona = keyboard.text + "";
                PlayerPrefs.SetString("imePande", imeSlona);
            }

            else if (keyboard.text.Length > 0)
            {
                imeSlona = (keyboard.text + "").Substring(0, 13);
                PlayerPrefs.SetString("imePande", imeSlona);
            }

            else if (keyboard.text.Length <= 0)
            {
                imeSlonaTXT.text = "Panda";
                PlayerPrefs.SetString("imePande", "Panda");
            }


        }

    }
    private void KlikNa2DObjekat(string imeObjekta)
    {




        PRISATORGameJUCall.GetInstance().logi("NameYourPat  KlikNa2DObjekat :");

        // The sound starts at once, while the action itself waits 0.1 s of scaled time in
        // SacekajZbogZvukaDugmeta.
        zvuk.PustiZvuk(0);
        StartCoroutine("SacekajZbogZvukaDugmeta", imeObjekta);

    }

    private IEnumerator SacekajZbogZvukaDugmeta(string imeObjekta)
    {
        yield return new WaitForSeconds(0.1f);
        if (imeObjekta == "xDugme")
        {
            if (!PlayerPrefs.HasKey("PrikazaoReward"))
            {
                PlayerPrefs.SetString("PrikazaoReward", "sadsa");
                this.gameObject.SetActive(false);
                this.RewardDijalog.SetActive(true);
            }
            else
            {
                loader.SetActive(true);
            }
        }
        if (imeObjekta == "OkDugme")
        {
            // The keyboard is closed before leaving. The name itself was already saved by Update.
            UgasiTastaturu();
            if (!PlayerPrefs.HasKey("PrikazaoReward"))
            {
                PlayerPrefs.SetString("PrikazaoReward", "sadsa");
                this.gameObject.SetActive(false);
                this.RewardDijalog.SetActive(true);
            }
            else
            {
                loader.SetActive(true);
            }
        }
        if (imeObjekta == "EditDugme")
        {
            if (TouchScreenKeyboard.isSupported)
            {
                UpaliTastaturu();
            }
        }
    }

    private string RaycastFunct2DCamera(Vector3 tach)
    {

        PRISATORGameJUCall.GetInstance().logi("NameYourPat  RaycastFunct2DCamera :");
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {

            return hit.transform.name;

            // your mouse is over an object with a collider attached!
        }
        else
        {
            return string.Empty;
            // no collider has been selected!
        }
    }
}
