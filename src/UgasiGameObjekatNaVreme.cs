/*
 * Keeps an object shown for vreme seconds while the shared KontrolaProtokaKrozEkrane.aktivanBubble
 * flag is set. OnDisable clears the flag if the object is turned off early.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UgasiGameObjekatNaVreme : MonoBehaviour {

    public float vreme = 1;

    void OnEnable()
    {
        KontrolaProtokaKrozEkrane.aktivanBubble = true;
        StartCoroutine("Ugasi");
    }

    IEnumerator Ugasi()
    {
        yield return new WaitForSeconds(vreme);
        KontrolaProtokaKrozEkrane.aktivanBubble = false;
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        KontrolaProtokaKrozEkrane.aktivanBubble = false;
    }
}
