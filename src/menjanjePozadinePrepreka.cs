/*
 * While the shared flag from menjanjePozadineKamere is set, fades every obstacle's material color
 * between the same two indices of this script's own boja array over one second, then clears that
 * flag.
 */
using UnityEngine;

public class menjanjePozadinePrepreka : MonoBehaviour
{

	public Color[] boja;

	private float t;
	private int brojac;
	private int brojac1 = 1;
	private float duration = 1;
	public GameObject[] SvePrepreke;


	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{
		if (menjanjePozadineKamere.menjanjebojePrepreka)
		{

			for (int i = 0; i < SvePrepreke.Length; i++)
			{
				SvePrepreke[i].GetComponent<MeshRenderer>().material.color = Color.Lerp(boja[menjanjePozadineKamere.brojac], boja[menjanjePozadineKamere.brojac1], t);
			}

			if (t < 1)
			{
				t += Time.deltaTime / duration;
			}
			else
			{
				menjanjePozadineKamere.menjanjebojePrepreka = false;
				t = 0;
			}
		}

	}



}
