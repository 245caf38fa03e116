/*
 * Fades out its object: UgasiSe fires the Animator trigger "UgasiSe", and Gashenje deactivates the
 * object 3.2 seconds later; it needs an Animator on the same object.
 */
using UnityEngine;
using System.Collections;

public class CrvenoZaDugme : MonoBehaviour {

    bool ugasiSe;

    void OnEnable()
    {
        ugasiSe = false;
    }

  public void UgasiSe()
  {
      if (!ugasiSe)
      {
          ugasiSe = true;
      }
      StartCoroutine("Gashenje");
   }

IEnumerator Gashenje()
{
    GetComponent<Animator>().SetTrigger("UgasiSe");
    yield return new WaitForSeconds(3.2f);
    gameObject.SetActive(false);
}
}
