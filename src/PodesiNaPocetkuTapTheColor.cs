/*
 * Shows this tutorial screen only on the first run, which is marked by the "TutorijalTapTheColor"
 * PlayerPrefs key. On later runs, or on any mouse release, it hides itself and activates the main
 * screen.
 */
using UnityEngine;

public class PodesiNaPocetkuTapTheColor : MonoBehaviour 
{

    public GameObject glavniEkran;
 
	// Use this for initialization
	void Start () 
    {

        if (!PlayerPrefs.HasKey("TutorijalTapTheColor"))
        {
            PlayerPrefs.SetString("TutorijalTapTheColor", "sss");

        }
        else
        {
            this.gameObject.SetActive(false);
            glavniEkran.SetActive(true);
        }


	}

  
   void Update()
   {
        if(Input.GetMouseButtonUp(0)){
            this.gameObject.SetActive(false);
            glavniEkran.SetActive(true);
        }
    }



}
