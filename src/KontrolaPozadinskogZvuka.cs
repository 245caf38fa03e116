/*
 * Pauses the background music while this object is enabled, and resumes it on disable unless the
 * object is named "KrajEkran".
 */
using UnityEngine;

public class KontrolaPozadinskogZvuka : MonoBehaviour 
{

    public AudioSource pozadinskaMuz;
	// Use this for initialization
    void OnEnable()
    {

        pozadinskaMuz.Pause();
    }
    void OnDisable()
    {
        if (this.gameObject.name != "KrajEkran")
        {

            pozadinskaMuz.Play();
        }

    }

}
