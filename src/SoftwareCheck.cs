/*
 * Asks the object named Komunikacija to check for an update, at most once per application run, and
 * drives a slide-down update dialog. ImaUpdate lowers the dialog through the Animator bool
 * DijalogSpusten. Clicks, found by raycasting from HudCamera, either close the dialog or send a
 * rate request to Komunikacija and then close it. Pressed buttons are animated on press and
 * released on mouse-up.
 */
using UnityEngine;
using UnityEngine.UI;
public class SoftwareCheck : MonoBehaviour
{
    public Camera HudCamera;
    string rez2dKamera;
    public Animator dijalogSlideAnim;
    private string pom = "";

    /// <summary>
    /// This field is static, so it is shared by all instances and survives scene loads. The first
    /// Start sets it, and later ones skip the check.
    /// </summary>
    public static bool proverioSad = false;

    void Start()
    {

        if (!proverioSad)
        {
            proverioSad = true;
            ProveriVerziju();
        }


    }

    void ProveriVerziju()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            // ProveriUpdate is sent by SendMessage only when an object with that name is found;
            // otherwise the check is silently skipped.
            GameObject.Find("Komunikacija").SendMessage("ProveriUpdate");
        }
    }
    /// <summary>
    /// Called from outside: nothing in the game calls it.
    /// </summary>
    public void ImaUpdate()
    {
        dijalogSlideAnim.SetBool("DijalogSpusten", true);
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2d = RaycastFunct2DCamera(Input.mousePosition);
            // Press and release must hit the same object name for the click to count.
            if (rez2dKamera == rez2d)
            {
                KlikNa2DObjekat(rez2d);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }

    }
        private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xDugmeUpdate")
        {
            dijalogSlideAnim.SetBool("DijalogSpusten", false);
        }
        else if (imeObjekta == "DugmeUpdateGame")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                // Sends "RateUS" to RazneFunkcije. The dialog then closes whether or not
                // Komunikacija was found.
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "RateUS");


            }
            dijalogSlideAnim.SetBool("DijalogSpusten", false);
        }

    }

     
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // The name is stored at press time so that release clears the same button's Animator,
            // even if the pointer has moved.
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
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
    private string RaycastFunct2DCamera(Vector3 tach)
    {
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
    private string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Same test as RaycastFunct2DCamera, but it casts through Camera.main instead of
        // HudCamera.
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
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
