/*
 * Shows the logo for the saved language, loads build scene 1 asynchronously and sizes loader_bar
 * from the load's progress. When the load finishes, it sends OmoguciNoviLoader to the object named
 * GooglePlay if one exists, and then destroys its own game object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class LoaderGlavna : MonoBehaviour {

    public Transform loader_bar;
    private AsyncOperation async;
    public GameObject Ugasi;
    private float procenat;
    public bool Unity_pro = true;
    public GameObject[] logoi;

    void OnEnable()
    {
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

        // GameObject.Find returns null when no active object has that name, so the message is sent
        // only when GooglePlay is present.
        if (GameObject.Find("GooglePlay") != null)
        {
            GameObject.Find("GooglePlay").SendMessage("OmoguciNoviLoader");
        }
        Destroy(gameObject);
    }
    void Update()
    {
        // This uses the same mapping as the other loaders: progress 0.25 gives an x scale of 1,
        // and full progress gives 4.
        procenat = async.progress * 4;

        loader_bar.transform.localScale = new Vector3(procenat, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);

    }


}
