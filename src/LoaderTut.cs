/*
 * Hides Ugasi, shows the logo for the saved language, then loads build scene 10 asynchronously
 * while stretching loader_bar along x. Logo selection happens inside Start, just before the load
 * begins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class LoaderTut : MonoBehaviour {

    public Transform loader_bar;
    private AsyncOperation async;
    public GameObject Ugasi;
    public GameObject[] logoi;
    private float procenat;
    public bool Unity_pro = true;


    void UpaliLogo(int arg)
    {
        for (int j = 0; j < logoi.Length; j++)
        {

            logoi[j].SetActive(false);
        }

        logoi[arg].SetActive(true);
    }
    IEnumerator Start()
    {
        if (Ugasi != null)
        {
            Ugasi.SetActive(false);
        }
        string nazivXML = PlayerPrefs.GetString("jezik", "Engleski");
        if (nazivXML == "Arapski")
        {
            UpaliLogo(0);
        }
        else if (nazivXML == "Francuski")
        {
            UpaliLogo(1);
        }
        else if (nazivXML == "Portugalski")
        {
            UpaliLogo(2);
        }
        else if (nazivXML == "Ruski")
        {
            UpaliLogo(3);
        }
        else
        {
            UpaliLogo(4);
        }

        async = Application.LoadLevelAsync(10);


        yield return async;

     
        Debug.Log("Loading complete");

    }
    void Update()
    {

        // Progress from 0 to 1 maps to an x scale from 0 to 4; for example, 0.75 gives 3.
        procenat = async.progress * 4;

        loader_bar.transform.localScale = new Vector3(procenat, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);

    }


}
