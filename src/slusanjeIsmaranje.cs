/*
 * Runs an avatar's listen-and-reply turn. Enabling the object resets its flags and asks the
 * microphone script to check for listening, and the answer comes back through ProverioSlushanje.
 * Pushtam then takes the recorded length and runs CekajGovor. For that many seconds, Update drives
 * the avatar's mouth from the live audio spectrum. The turn ends by deactivating the object, so
 * the next turn starts again from OnEnable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class slusanjeIsmaranje : MonoBehaviour
{
    public Animator AvatarAnimator;
    public KontrolaZvuka pustiZvuk;
    public KontrolaAnimacija animacije;
    public MicControlC MikrofonSkripta;
    
    bool PocniSnimanje, Slushaj;
    /// <summary>
    /// GetSpectrumData needs a power-of-two length, and the bands below read only the first 510
    /// entries.
    /// </summary>
    private float[] samples = new float[1024];
    float VremePoceo, VremeSnimanja;
    public static bool snima = false;
    float glasnoca;

     
    float reff = 0.1f;
    [Range(0, 200)] public float OtvaranjeUsta = 10f;
    float otvorenostUsta;
    float[] curValues = new float[8];
    bool Prica;
    float rms;
    float db;
    int count;
    float diff;
    int pomSmaranje;
    int brojac;
    bool pricaoNesto;

    /// <summary>
    /// Runs on both pausing and resuming, so either one ends the turn.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        
       
            
            gameObject.SetActive(false);
       
    }
    void Update()
    {

      
        if (Prica)
        {
            count = 0;

            diff = 0;
            AudioListener.GetSpectrumData(samples, 0, FFTWindow.BlackmanHarris);
            for (int i = 0; i < 8; i++)
            {
                float sum = 0;
                // Band widths double from 2 to 256 bins, so band 0 covers bins 0-1 and band 7
                // covers bins 254-509.
                int sampleCount = (int)Mathf.Pow(2, i) * 2;
               
                for (int j = 0; j < sampleCount; j++)
                {
                    // Each bin is weighted by its 1-based index. The sum is divided by the running
                    // total count, not by the band width, so band 1 is divided by 6.
                    sum += samples[count] * (count + 1);
                    ++count;
                }
                sum /= count;
                diff = Mathf.Clamp(sum * 10 - curValues[i], 0f, 4f);
                curValues[i] = sum * 10;
            }

            glasnoca = 0;
            // Only the three lowest bands, bins 0-13, drive the mouth.
            for (int p=0;p<3;p++)
            {
                glasnoca = glasnoca + curValues[p];
            }


          


            glasnoca = glasnoca  * OtvaranjeUsta;
            // Moves 70% of the way toward the target each frame, then clamps to the parameter's
            // 0-1 range.
            otvorenostUsta = Mathf.Lerp(otvorenostUsta, glasnoca, 0.7f);
            otvorenostUsta = Mathf.Clamp(otvorenostUsta, 0f, 1f);
            brojac++;
            // brojac cycles from 1 to 31, and on counts 11-24 the mouth is forced shut.
            if (brojac > 10 && brojac<25)
                AvatarAnimator.SetFloat("OtvorenaUsta", 0f);
            else
                AvatarAnimator.SetFloat("OtvorenaUsta", otvorenostUsta);
            if (brojac > 30)
                brojac = 0;
        }
        
    }

    public void PrekiniSlushanje()
    {
        
        gameObject.SetActive(false);
    }
    void Start()
    {
    }
    public void Pushtam(float time)
    {

        Debug.Log("Snimio je " + time + " sekundi");
        StartCoroutine(CekajGovor(time));
    }

    IEnumerator CekajGovor(float time)
    {

        pustiZvuk.ZaustaviSveZvuke();
        Prica = true;

        AvatarAnimator.SetInteger("BrojAnimacije", 66);
        yield return new WaitForSeconds(time);

        Prica = false;
        Debug.Log("zavrshava");
        AvatarAnimator.SetFloat("OtvorenaUsta", 0f);
        animacije.PustiIdle("izslushanje");
        pricaoNesto = true;
        gameObject.SetActive(false);
    }
    public void ProverioSlushanje(bool cuo)
    {
        if (cuo)
        {
            
            animacije.ZaustaviCekanje(1);
            MikrofonSkripta.Snimaj();
            snima = true;
            AvatarAnimator.SetInteger("BrojAnimacije", 67);
            pustiZvuk.PustiZvuk(34);

        }
        else
        {

            gameObject.SetActive(false);
        }
    }
    
    private void OnEnable()
    {
        pricaoNesto = false;
        snima = false;
        Prica = false;
        MikrofonSkripta.ProveriSlushanje();
    }
  
    private void OnDisable()
    {
        if(pricaoNesto)
        {
            gameObject.SetActive(false);
          
        }
       
    }

}
