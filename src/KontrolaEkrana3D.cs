/*
 * Shows one room of sobe3D by index and switches the shared sve3D object to match; it is driven
 * through PromeniSobu and UgasiSve.
 */
using UnityEngine;

public class KontrolaEkrana3D : MonoBehaviour
{

	public GameObject[] sobe3D;
	public GameObject sve3D;
	public GameObject TriDModel;

    void Start()
    {

    }
	void UkljuciSobu(int soba)
	{

		for (int i = 0; i < sobe3D.Length; i++)
		{
			if (soba == i)
			{
				// Rooms 4 to 7 and 13 hide sve3D. An index outside sobe3D hides every room and
				// leaves sve3D as it was.
				if (soba >= 4 && soba <= 7)
				{
					sve3D.SetActive(false);
				}
                else if (soba == 13)
                {
					sve3D.SetActive(false);
                }
				else
				{
					sve3D.SetActive(true);
				}
				sobe3D[i].SetActive(true);
			}
			else
			{
				sobe3D[i].SetActive(false);
			}
		}
	}
	public void PromeniSobu(int soba)
	{
		UkljuciSobu(soba);
	}
	void UgasiSveSobe()
	{
		for (int i = 0; i < sobe3D.Length; i++)
		{
			sobe3D[i].SetActive(false);
		}
	}
	public void UgasiSve()
	{
		UgasiSveSobe();
		sve3D.SetActive(false);
	}
}
