/*
 * Keeps a displayed coin count chasing the static balance. Callers change brojKoina, and Update
 * steps trenutnoPrikazanBroj toward it at most once every 0.01 s. Each step updates every
 * brojCoinaTextovi entry and writes the balance with PlayerPrefs.SetInt. Start and a resume from
 * pause load the balance (default 1000) and show it at once.
 */
using UnityEngine;

/// <summary>
/// Holds the coin balance in a static field and counts the shown figure toward it, saving the
/// balance as it goes.
/// </summary>
public class CoinsKontroler : MonoBehaviour
{
	/// <summary>
	/// Static, so KontrolaProtokaKrozEkrane and any other class add to this one shared value; the
	/// 1000 here is replaced by the stored value in Start.
	/// </summary>
	public static int brojKoina = 1000;
	int trenutnoPrikazanBroj;
	public TextMesh[] brojCoinaTextovi;

	float vremePromene;

	private bool pokrenut;

	void Start()
	{
        SYXGameJUCall.GetInstance().logi("CoinsKontroler Start");
        brojKoina = PlayerPrefs.GetInt ("brojKoina", 1000);
		trenutnoPrikazanBroj = brojKoina;
		for (int i = 0; i < brojCoinaTextovi.Length; i++)
		{
			brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
		}
		pokrenut = true;
	}

	public void PovecajBrojKoina(int broj)
    {
        SYXGameJUCall.GetInstance().logi("CoinsKontroler PovecajBrojKoina add broj:" + broj.ToString());
        Debug.Log("Povecavam broj koina");
		// Saved at once with PlayerPrefs.Save, unlike SmanjiBrojKoina, which leaves the write to
		// Update's SetInt calls.
		brojKoina += broj;
		PlayerPrefs.SetInt("brojKoina", brojKoina);
		PlayerPrefs.Save();
	}

    public void OsveziBrojKoina()
    {
        SYXGameJUCall.GetInstance().logi("CoinsKontroler OsveziBrojKoina get broj:");
        brojKoina = PlayerPrefs.GetInt ("brojKoina", 1000);
    }


	public void SmanjiBrojKoina(int broj)
    {
        SYXGameJUCall.GetInstance().logi("CoinsKontroler SmanjiBrojKoina sub broj:" + broj.ToString());
        brojKoina -= broj;
    }

    public bool ProveriDaLiImaDovoljnoKoina(int broj)
    {
        SYXGameJUCall.GetInstance().logi("CoinsKontroler ProveriDaLiImaDovoljnoKoina sub broj:" + broj.ToString());
        // On success the price is taken here, so calling SmanjiBrojKoina as well would subtract it
        // twice; a balance of exactly broj passes and drops to 0.
        if (broj <= brojKoina)
        {
            brojKoina -= broj;
            return true;
        }
        else
        {
            return false;
        }
    }
	void Update()
	{
		if (trenutnoPrikazanBroj < brojKoina)
		{

			if (Time.time - vremePromene > 0.01f)
			{
				vremePromene = Time.time;
				// Step size shrinks with the gap, so the count never overshoots. Example: shown
				// 1000 and balance 1150 adds 10 until the gap is 100, then 5 until it is 10, then
				// 1.
				if (brojKoina - trenutnoPrikazanBroj > 100)
				{
					trenutnoPrikazanBroj = trenutnoPrikazanBroj + 10;
				}
				else if (brojKoina - trenutnoPrikazanBroj > 10)
				{
					trenutnoPrikazanBroj = trenutnoPrikazanBroj + 5;
				}
				else{
					trenutnoPrikazanBroj = trenutnoPrikazanBroj + 1;
				}

				for (int i = 0; i < brojCoinaTextovi.Length; i++)
				{
					brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
				}
				PlayerPrefs.SetInt("brojKoina", brojKoina);
			}
		}
		else if (trenutnoPrikazanBroj > brojKoina)
		{
			
			if (Time.time - vremePromene > 0.01f)
			{
				vremePromene = Time.time;


				// Counting down uses larger steps, 50 while the gap is over 500, and ends exactly
				// on the balance the same way.
				if (trenutnoPrikazanBroj - brojKoina > 500)
				{
					trenutnoPrikazanBroj = trenutnoPrikazanBroj - 50;
				}
				else if (trenutnoPrikazanBroj - brojKoina > 100)
				{
					trenutnoPrikazanBroj = trenutnoPrikazanBroj - 10;
				}
				else if (trenutnoPrikazanBroj - brojKoina > 10)
				{
					trenutnoPrikazanBroj = trenutnoPrikazanBroj - 5;
				}
				else
				{
					trenutnoPrikazanBroj = trenutnoPrikazanBroj - 1;
				}
				for (int i = 0; i < brojCoinaTextovi.Length; i++)
				{
					brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
				}
				PlayerPrefs.SetInt("brojKoina", brojKoina);

			}
		}
	}

	private void OnApplicationPause(bool paused)
	{
		// pokrenut keeps this from running before Start; on resume the stored balance is reloaded
		// and shown with no counting animation.
		if (pokrenut && !paused)
		{
			brojKoina = PlayerPrefs.GetInt("brojKoina", 1000);
			trenutnoPrikazanBroj = brojKoina;
			for (int i = 0; i < brojCoinaTextovi.Length; i++)
			{
				brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
			}
		}
	}


}
