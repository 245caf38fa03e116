/*
 * Shows one 2D room panel by index and hides the rest, or hides them all; an index outside the
 * array hides every panel.
 */
using UnityEngine;

public class KontrolaEkranaHUDTut : MonoBehaviour 
{
	public GameObject[] sobe2D;

	void UkljuciSobu(int soba)
	{
		for(int i = 0 ; i < sobe2D.Length ; i++)
		{
			if(soba == i)
			{
				sobe2D[i].SetActive(true);
			}
			else
			{
				sobe2D[i].SetActive(false);
			}
			
		}
	}
	
	public void PromeniSobu(int soba)
	{
		UkljuciSobu(soba);
	}
	
	void UgasiSveSobe()
	{
		for(int i = 0 ; i < sobe2D.Length ; i++)
		{
			sobe2D[i].SetActive(false);
		}
		
	}
	
	public void UgasiSve()
	{
		UgasiSveSobe();
	}
	
}
