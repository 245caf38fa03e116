/*
 * Each call to PromeniBojuPozadine starts a one-second fade of the background sprite from
 * boja[brojac] to boja[brojac1]. The indices and a static flag are shared with
 * menjanjePozadinePrepreka.
 */
using UnityEngine;

public class menjanjePozadineKamere : MonoBehaviour
{
	public Color[] boja;
	public Camera kamera;
	private float t;
	private float duration = 1;

	public bool promeniBoju;
	public static bool menjanjebojePrepreka;
	public static int brojac;
	public static int brojac1 = 1;
	public SpriteRenderer pozadina;


	void OnEnable()
	{
		brojac = 0;
		brojac1 = 1;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (promeniBoju)
		{
			pozadina.color = Color.Lerp(boja[brojac], boja[brojac1], t);


			if (t < 1)
			{
				t += Time.deltaTime / duration;
			}
			else
			{
				promeniBoju = false;
				t = 0;
			}
		}

	}


	public void PromeniBojuPozadine(int poruka)
	{
		promeniBoju = true;
		menjanjebojePrepreka = true;
		// brojac1 stays one ahead of brojac: after 23/24 the next call wraps to 0/1, so boja needs
		// at least 25 entries.
		brojac++;
		brojac1++;

		if (brojac == 24)
		{
			brojac = 0;

		}

		if (brojac1 == 25)
		{
			brojac1 = 1;

		}

	}

}
