/*
 * Shows the logo for the language saved under PlayerPrefs key "jezik", then loads build scene 1
 * asynchronously and stretches loader_bar along x as the load advances. OnEnable picks the logo,
 * Start begins the load and keeps the AsyncOperation, and Update reads that operation each frame
 * to size the bar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Loader : MonoBehaviour {

    public Transform loader_bar;
    private AsyncOperation async;
    public GameObject Ugasi;
    private float procenat;
    public bool Unity_pro = true;
    public GameObject[] logoi;

    void OnEnable()
    {
        // A missing key yields "Engleski", which falls through to the last branch and shows
        // logoi[4], so logoi needs at least five entries.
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
    }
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

        async = Application.LoadLevelAsync(1);
        yield return async;
       


        Debug.Log("Loading complete");

    }
    void Update()
    {

        // AsyncOperation.progress runs from 0 to 1, so the x scale runs from 0 to 4; progress 0.5
        // gives a scale of 2.
        procenat = async.progress * 4;

        loader_bar.transform.localScale = new Vector3(procenat, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);

    }


}
