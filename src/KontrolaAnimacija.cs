/*
 * Drives the avatar's Animator through one integer parameter, choosing entries from the
 * niz_animacija table by index. Every request goes through PustiAnimacijuBre, which hides the held
 * props and starts the PustiAnimaciju coroutine. That coroutine applies the entry's animator
 * value, click lock and delayed sound, and, when the entry returns to idle, starts a Cekaj timer
 * whose expiry calls PustiIdle. PustiIdle picks the next idle by priority from KontrolaEnergija's
 * static need flags, using per-need counters to slot in a special variant every few cycles, and
 * may show the listening object or a bubble. Click and action methods stop the pending Cekaj
 * before making their own request, so the idle loop resumes from the new entry's timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KontrolaAnimacija : MonoBehaviour {


    /// <summary>
    /// kuhinjaSoba, kupatiloSoba and spavacaSoba are checked in PadanjePesleUdaracaUGlavu to choose
    /// the fall reaction by whichever room is active in the hierarchy.
    /// </summary>
    public GameObject dnevnaSoba, kuhinjaSoba, kupatiloSoba, spavacaSoba;

    /// <summary>
    /// One row of the animation table; being serializable, each element of niz_animacija is set up
    /// in the Unity inspector.
    /// </summary>
    [System.Serializable]
    public class Animacija
    {
        public string ime_animacije;
        /// <summary>
        /// Value written to the Animator's int parameter; it is separate from the row's index in
        /// niz_animacija, which is what callers pass.
        /// </summary>
        public int brojka_animacije;
        /// <summary>
        /// Seconds the Cekaj timer waits before returning to idle; read only when vraca_se_u_idle
        /// is set.
        /// </summary>
        public float duzina_animacije;
        public bool ima_zvuk;
        public int broj_zvuka;
        /// <summary>
        /// Seconds between the start of the animation and playing broj_zvuka.
        /// </summary>
        public float kashnjenje_zvuka;
        /// <summary>
        /// When true and the same index is requested again, the parameter is first set to a neutral
        /// value for a moment so the animator sees a change and restarts.
        /// </summary>
        public bool istaAnimacijaVisePuta = true;
        /// <summary>
        /// Copied into the static zabranaKlika when the row starts; Cekaj clears it when the row's
        /// time runs out.
        /// </summary>
        public bool blokirajKlik = true;
        public bool vraca_se_u_idle = true;
    }

    /// <summary>
    /// Indexed directly by the anim argument, so every index passed below must exist in this array.
    /// </summary>
    public Animacija[] niz_animacija;

    public Animator avatarAnimator;

    public KontrolaZvuka pustiZvuk;
    public KontrolaBubbles bubblesKontrola;

    public Animator PropelerKapaAnim;

    /// <summary>
    /// Per-need idle counters that PustiIdle uses to decide when to play a special variant;
    /// ResetujIdleBrojace zeroes all of them.
    /// </summary>
    private int brojIdleStandardan;


    private int brojIdlePiski;
    private int brojIdleGladan;
    private int brojIdleUmoran;
    private int brojIdlePrljav;
    private int brojIdleSlusanje;

    /// <summary>
    /// Index of the last requested row; it starts at 0, so a first request for row 0 is treated as
    /// a repeat.
    /// </summary>
    private int trenutnaAnimacija;

    private int brojIdlePrljaviZubi;

    /// <summary>
    /// The single int parameter through which every animation is selected.
    /// </summary>
    private string imePromenljiveAnimatora = "BrojAnimacije";

    public static bool RadujeSe;

    /// <summary>
    /// Suppresses the listening object and bubbles inside PustiIdle; PustiIdle clears it at its
    /// end, so setting it affects only the next idle selection unless OdblokirajSlusanje clears it
    /// earlier.
    /// </summary>
    private bool blokirajSlusanje;

    public GameObject viljuska, noz, toplomer;

    /// <summary>
    /// Carries the sound delay to PustiZvukSaKashnjenjem, since a coroutine started by name takes
    /// only one argument, which is already the sound number.
    /// </summary>
    private float kashnjenje;


    public GameObject objekatZaSlushanje;

    public GameObject trideSve;

  /// <summary>
  /// Static and shared by every instance; the body-part click handlers ignore clicks while it is
  /// true.
  /// </summary>
  public static bool zabranaKlika = false;

    // Use this for initialization
    void Start () {

        // A static value outlives this object, so a lock left over from earlier is cleared when it
        // starts.
        zabranaKlika = false;

	}

    /// <summary>
    /// The fork, knife and thermometer are hidden before every animation; PustiIdle shows them
    /// again after this call when the current need calls for them.
    /// </summary>
    public void PustiAnimacijuBre(int anim)
    {
        if (viljuska != null)
        {
            viljuska.SetActive(false);

        }
        if (noz != null)
        {

            noz.SetActive(false);

        }
        if (toplomer != null)
        {

            toplomer.SetActive(false);

        }

        StartCoroutine("PustiAnimaciju", anim);
    }

    IEnumerator PustiAnimaciju(int anim)
    {

        // A repeated request for a row that allows repeats must make the parameter change, or the
        // animator would not restart the state.
        if (anim == trenutnaAnimacija && niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta)
        {
            // Rows 49 and 65 use 74 and 75 as their intermediate value instead of 0; for example,
            // calling Tegovi twice sets 74 briefly, then row 49's value again.
            if (trenutnaAnimacija == 49)
            {
               
                avatarAnimator.SetInteger(imePromenljiveAnimatora, 74);

            } else if (trenutnaAnimacija == 65)
            {

                avatarAnimator.SetInteger(imePromenljiveAnimatora, 75);

            }
            else
            {
               
                avatarAnimator.SetInteger(imePromenljiveAnimatora, 0);

            }
           

            // The short wait lets at least one frame see the intermediate value before the real
            // one is written.
            yield return new WaitForSeconds(0.001f);
        }

        trenutnaAnimacija = anim;
        PustiPravuAnimaciju(anim);
    }

    private void PustiPravuAnimaciju(int anim)
    {
        // The click lock is replaced by the new row's setting, so a non-blocking row lifts a lock
        // left by the previous one.
        zabranaKlika = niz_animacija[anim].blokirajKlik;
        avatarAnimator.SetInteger(imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);

        // Restarting Cekaj keeps a single idle timer. A row that does not return to idle leaves
        // any running timer alone; the public action methods stop Cekaj before their request.
        if (niz_animacija[anim].vraca_se_u_idle)
        {
            StopCoroutine("Cekaj");
            StartCoroutine("Cekaj", niz_animacija[anim].duzina_animacije);
        }

        // Any pending delayed sound from the previous row is cancelled even when the new row has
        // no sound.
        StopCoroutine("PustiZvukSaKashnjenjem");
        if (niz_animacija[anim].ima_zvuk)
        {
            kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
            StartCoroutine("PustiZvukSaKashnjenjem", niz_animacija[anim].broj_zvuka);

        }
    }

    /// <summary>
    /// Zeroes every idle counter, so each need's cycle restarts from its first plain idle.
    /// </summary>
    private void ResetujIdleBrojace()
    {
        brojIdleSlusanje = 0;

        brojIdleGladan = 0;
        brojIdlePiski = 0;
        brojIdlePrljav = 0;
        brojIdlePrljaviZubi = 0;


        brojIdleStandardan = 0;
        brojIdleUmoran = 0;

    }

    public void UgasiSlushanje()
    {
        objekatZaSlushanje.SetActive(false);
    }

    /// <summary>
    /// Blocks listening for the next idle selection and restarts all idle cycles.
    /// </summary>
    public void BlokirajSlusanjeZbogZvuka()
    {
        blokirajSlusanje = true;
        ResetujIdleBrojace();
        
    }

    /// <summary>
    /// Stops the idle timer and blocks listening for 0.2 s.
    /// </summary>
    public void ZaustaviCekanje(int arg)
    {
   
            blokirajSlusanje = true;
            StopCoroutine("Cekaj");

        
        // With a non-zero argument, Cekaj is stopped a second time after 0.05 s, which also
        // catches a timer started in between by a new animation request.
        if (arg != 0)
        {
            StartCoroutine("ZaustaviAnimacijeCekanja");

        }

        StartCoroutine("OdblokirajSlusanje");
    }

    IEnumerator ZaustaviAnimacijeCekanja()
    {
        yield return new WaitForSeconds(0.05f);
        StopCoroutine("Cekaj");


    }

    /// <summary>
    /// Lifts the block set by ZaustaviCekanje unless a PustiIdle call has already cleared it.
    /// </summary>
    IEnumerator OdblokirajSlusanje()
    {
        yield return new WaitForSeconds(0.2f);
        blokirajSlusanje = false;

    }

    /// <summary>
    /// The idle loop: when a row's duration ends, clicks are unlocked and PustiIdle requests an
    /// idle row, whose own entry normally starts Cekaj again.
    /// </summary>
    IEnumerator Cekaj(float duzina)
    {
        Debug.Log("*********** ceka ******  " + duzina);
        yield return new WaitForSeconds(duzina);

        zabranaKlika = false;
  

        PustiIdle("cekaj");
    }

    /// <summary>
    /// The delay is read when StartCoroutine runs this coroutine up to its first yield, so zeroing
    /// the field afterwards does not shorten the wait.
    /// </summary>
    IEnumerator PustiZvukSaKashnjenjem(int zvuk)
    {
        yield return new WaitForSeconds(kashnjenje);
        kashnjenje = 0;

        // The sound plays only while trideSve is active, so a delayed sound is dropped if that
        // object was hidden in the meantime.
        if (trideSve.activeInHierarchy)
        {
            pustiZvuk.PustiZvuk(zvuk);
        }

    }

    /// <summary>
    /// Chooses and plays the next idle row. The argument names the caller and is matched against
    /// fixed strings to reset counters, block listening or pick the room-change idle.
    /// </summary>
    public void PustiIdle(string odakle)
    {
        if (viljuska != null)
        {
            viljuska.SetActive(false);

        }
        if (noz != null)
        {

            noz.SetActive(false);

        }
        if (toplomer != null)
        {

            toplomer.SetActive(false);

        }

        // Undoes the shadow swap made by the head-hit fall.
        senkaPada.SetActive(false);
        senkaNormalna.SetActive(true);

        if (objekatZaSlushanje != null)
        {

            objekatZaSlushanje.SetActive(false);

        }

        // These callers restart every idle cycle from the beginning.
        if (odakle == "PrekinuoTus" || odakle == "zavrsioMazenje" || odakle == "PratioGlavom")
        {
            ResetujIdleBrojace();

        } else if (odakle == "gasenjeDijaloga")
        {
            // Blocks listening for this selection only, because the flag is cleared again at the
            // end of this method.
            blokirajSlusanje = true;
        }

      // Needs are checked in a fixed priority: sick, then needing to pee, hungry, dirty teeth,
      // dirty, tired, bored, then room change, then the standard idle.
      if (KontrolaEnergija.bolestanJe)
        {
            objekatZaSlushanje.SetActive(false);

            StopCoroutine("Cekaj");
            PustiAnimacijuBre(34);
            brojIdleSlusanje++;
            // While sick, row 34 plays every time; on even counts bubble 7 and sound 1 play, and
            // on odd counts the listening object may show instead, e.g. count 1 may listen and
            // count 2 shows the bubble.
            if (brojIdleSlusanje % 2 == 0 && trideSve.activeInHierarchy && !blokirajSlusanje)
            {
                bubblesKontrola.UpaliBubble(7);
                pustiZvuk.PustiZvuk(1);

            }
            else if (!SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea && Komunikacija.CheckMicPermision())
                {
                    objekatZaSlushanje.SetActive(true);

                }

                // The thermometer is shown again after PustiAnimacijuBre hid it.
                if (toplomer != null)
                {

                    toplomer.SetActive(true);

                }



            }
            else if (KontrolaEnergija.pishkiMuSe)
            {
                objekatZaSlushanje.SetActive(false);
                // Counter trace starting from 0: rows 26, 26, 27, 26, then 28 resets it to 0 and
                // the increment makes it 1, so later cycles run 26, 27, 26, 28.
                if (brojIdlePiski == 2)
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(27);
                }
                else if (brojIdlePiski == 4)
                {
                // Sound 2 is stopped before the final variant starts.
                pustiZvuk.ZaustaviJedanZvuk(2);

                StopCoroutine("Cekaj");
                    PustiAnimacijuBre(28);
                    brojIdlePiski = 0;
                }
                else
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(26);
                }
                brojIdlePiski++;

            }
            else if (KontrolaEnergija.gladanJe)
            {
            
                objekatZaSlushanje.SetActive(false);
                // Same shape as the pee cycle: 23, 23, 24, 23, then 25 with the fork and knife
                // shown, after which it repeats as 23, 24, 23, 25.
                if (brojIdleGladan == 2)
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(24);
                }
                else if (brojIdleGladan == 4)
                {
                    brojIdleGladan = 0;
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(25);

                // The cutlery is shown after PustiAnimacijuBre hid it, so it appears only during
                // row 25.
                if (viljuska != null)
                    {
                        viljuska.SetActive(true);

                    }
                if (noz != null)
                {

                    noz.SetActive(true);

                }

            }
            else
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(23);
                brojIdleSlusanje++;
                // Listening is offered on every second plain idle, and only when the avatar is not
                // asleep, the scene is active, listening is not blocked, the caller is not
                // listening or recording, video does not block it, and microphone permission is
                // granted.
                if (brojIdleSlusanje % 2 == 0 && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea && Komunikacija.CheckMicPermision())
                {
                    objekatZaSlushanje.SetActive(true);

                }
            }

                

                brojIdleGladan++;

            }
            else if (KontrolaEnergija.prljaviZubi)
            {
                objekatZaSlushanje.SetActive(false);
                // Counts 0, 1 and 2 play row 0; count 3 plays row 48 with bubble 5 and resets, so
                // after the first cycle the pattern is two plain idles then row 48.
                if (brojIdlePrljaviZubi == 3)
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(48);
                    brojIdlePrljaviZubi = 0;
                    if (trideSve.activeInHierarchy && !blokirajSlusanje)
                    {
                        bubblesKontrola.UpaliBubble(5);
                    }

                }
                else
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(0);
                brojIdleSlusanje++;
                if (brojIdleSlusanje % 2 == 0 && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea && Komunikacija.CheckMicPermision())
                {
                    objekatZaSlushanje.SetActive(true);

                }
            }
                brojIdlePrljaviZubi++;
            }
            else if (KontrolaEnergija.prljavJe)
            {
                objekatZaSlushanje.SetActive(false);
                // Same cycle as dirty teeth, with row 35 and bubble 6 as the variant.
                if (brojIdlePrljav == 3)
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(35);
                    brojIdlePrljav = 0;

                    if (trideSve.activeInHierarchy && !blokirajSlusanje)
                    {
                        bubblesKontrola.UpaliBubble(6);
                    }
                }
                else
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(0);
                brojIdleSlusanje++;
                if (brojIdleSlusanje % 2 == 0 && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea && Komunikacija.CheckMicPermision())
                {
                    objekatZaSlushanje.SetActive(true);

                }
            }
                brojIdlePrljav++;
            }
            else if (KontrolaEnergija.umoranJe)
            {
                objekatZaSlushanje.SetActive(false);
                // Counts 0 and 1 play row 21 and count 2 plays row 22 and resets to 0, then
                // increments to 1, so after the first cycle rows 21 and 22 alternate.
                if (brojIdleUmoran == 2)
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(22);
                Debug.Log("zove idle umoran 1");
                brojIdleUmoran = 0;
            }
            else
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(21);
                Debug.Log("zove idle umoran 2");
                brojIdleSlusanje++;
                if (brojIdleSlusanje % 2 == 0 && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea && Komunikacija.CheckMicPermision())
                {
                    objekatZaSlushanje.SetActive(true);

                }
            }
                brojIdleUmoran++;
            }
            else if (KontrolaEnergija.smorenJe)
            {
                objekatZaSlushanje.SetActive(false);
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(20);
                brojIdleSlusanje++;
                if (brojIdleSlusanje % 2 == 0 && !SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea && Komunikacija.CheckMicPermision())
                {
                    objekatZaSlushanje.SetActive(true);

                }
                // Bubble 9 shows on every third count of the shared listening counter.
                if (brojIdleSlusanje % 3 == 0 && trideSve.activeInHierarchy && !blokirajSlusanje)
                {
                    bubblesKontrola.UpaliBubble(9);
                }
            }
            else if (odakle == "promenaSobe")
            {
                // Reached only when no need flag is set, so a room change while in need plays that
                // need's idle instead of row 19.
                objekatZaSlushanje.SetActive(false);
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(19);

            }
            else
            {
                objekatZaSlushanje.SetActive(false);
                // Counts 0 to 4 play row 0 and count 5 plays row 18, resetting to 0 and
                // incrementing to 1, so later cycles have four plain idles before row 18.
                if (brojIdleStandardan == 5)
                {
                    brojIdleStandardan = 0;
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(18);
                }
                else
                {
                    StopCoroutine("Cekaj");
                    PustiAnimacijuBre(0);
                // Unlike the need branches, the standard idle offers listening on every plain
                // idle, not only on every second one.
                if (!SpavacaSoba.spavaAvatar && trideSve.activeInHierarchy && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea && Komunikacija.CheckMicPermision())
                {
                    objekatZaSlushanje.SetActive(true);

                }
            }
                brojIdleStandardan++;
            }

        // Ends any listening block, so the next selection can show listening again.
        blokirajSlusanje = false;

    }

    public GameObject senkaNormalna, senkaPada;
    /// <summary>
    /// Counts head hits within a rolling 5 s window; the third hit triggers a fall.
    /// </summary>
    private int brojUdaracaGlava;
    public void KlikNaGlavu()
    {
        // The listening object is hidden and the counters are reset even when clicks are locked.
        objekatZaSlushanje.SetActive(false);
        ResetujIdleBrojace();

        if (!zabranaKlika)
        {
            brojIdleStandardan = 0;
            StopCoroutine("Cekaj");

            brojUdaracaGlava++;
            // Cancelling before invoking keeps only one pending reaction per burst of clicks.
            CancelInvoke("PustiPadanje");
            Invoke("PustiPadanje", 0.01f);

            // Each hit restarts the 5 s countdown, so the count resets only after 5 s without a
            // hit.
            CancelInvoke("VratiBrojUdarca");
            Invoke("VratiBrojUdarca", 5f);

        }
    }

    void PustiPadanje()
    {
        // Hits at 0 s, 1 s and 2 s give counts 1, 2 and 3; the first two play row 1 and the third
        // calls the fall and resets the count.
        if (brojUdaracaGlava > 2)
        {
            brojUdaracaGlava = 0;
            PadanjePesleUdaracaUGlavu();

        }
        else
        {
            PustiAnimacijuBre(1);

        }
    }

    void VratiBrojUdarca()
    {
        brojUdaracaGlava = 0;
    }

    /// <summary>
    /// Alternates between the two falls: 0 plays row 2 and swaps to the falling shadow, 1 plays row
    /// 3.
    /// </summary>
    private int glava;
    public void PadanjePesleUdaracaUGlavu()
    {
        StopCoroutine("Cekaj");

        objekatZaSlushanje.SetActive(false);
        // In the kitchen or bathroom no animation is requested, but Cekaj has already been stopped
        // and the listening object hidden.
        if (kuhinjaSoba.activeInHierarchy)
        {

        }
        else if (kupatiloSoba.activeInHierarchy)
        {

        }
        else if (spavacaSoba.activeInHierarchy)
        {
            PustiAnimacijuBre(1);
        }
        else
        {

            // Both values of Komunikacija.test lead to the same alternation.
            if (Komunikacija.test)
            {
                if (glava == 0)
                {
                    glava++;
                    PustiAnimacijuBre(2);
                    senkaNormalna.SetActive(false);
                    senkaPada.SetActive(true);
                }
                else if (glava == 1)
                {
                    glava = 0;
                    PustiAnimacijuBre(3);
                    

                }
            }
            else
            {

                if (glava == 0)
                {
                    glava++;
                    PustiAnimacijuBre(2);
                    senkaNormalna.SetActive(false);
                    senkaPada.SetActive(true);
                }
                else if (glava == 1)
                {
                    glava = 0;
                    PustiAnimacijuBre(3);


                }

            }



        }

    }

    /// <summary>
    /// Starts the tickling loop: row 16 with sound 20, then after 3 s row 17 for 2 s, back to row
    /// 16, and so on until ZavrshioGolicanje.
    /// </summary>
    public void PoceoGolicanje()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(16);
        pustiZvuk.PustiZvuk(20);

        Invoke("PustiMazenjeEx1", 3f);

    }

    void PustiMazenjeEx1()
    {
        // Cancels any duplicate pending invoke so that two loops cannot run at once.
        CancelInvoke("PustiMazenjeEx1");
        PustiAnimacijuBre(17);
        StartCoroutine("MazenjeExtended1");

    }

    IEnumerator MazenjeExtended1()
    {
        yield return new WaitForSeconds(2f);
        PustiAnimacijuBre(16);

        Invoke("PustiMazenjeEx1", 3f);


    }

    /// <summary>
    /// The loop's invoke and coroutine are both stopped before returning to idle; otherwise either
    /// could request another tickling row.
    /// </summary>
    public void ZavrshioGolicanje()
    {
        StopCoroutine("Cekaj");

        CancelInvoke("PustiMazenjeEx1");
        StopCoroutine("MazenjeExtended1");

        brojIdleStandardan = 0;
        PustiIdle("zavrsioMazenje");

        pustiZvuk.ZaustaviJedanZvuk(20);
        pustiZvuk.ZaustaviJedanZvuk(18);

        ResetujIdleBrojace();
        // Runs after PustiIdle has cleared its block, so the following idle selection starts with
        // listening blocked; UgasiSlushanje then hides the listening object that PustiIdle may
        // have shown.
        BlokirajSlusanjeZbogZvuka();

        UgasiSlushanje();

    }



    /// <summary>
    /// Test mode alternates rows 33 and 5 on each click; otherwise the level chooses, e.g. level 25
    /// plays 33 and level 26 plays 5.
    /// </summary>
    public void KlikNaStomak()
    {

        if (!zabranaKlika)
        {
            brojIdleStandardan = 0;
            StopCoroutine("Cekaj");

            if (Komunikacija.test)
            {
                if (stomak == 0)
                {
                    PustiAnimacijuBre(33);
                    stomak++;
                }
                else if (stomak == 1)
                {
                    PustiAnimacijuBre(5);
                    stomak = 0;
                }

            }
            else
            {

                if (LevelKontroler.level < 26)
                {
                    PustiAnimacijuBre(33);
                }
                else
                {
                    PustiAnimacijuBre(5);

                }

            }

        }
    }

    //levaRuka, desnaRuka, levaNoga, desnaNoga, stomak
    private int stomak;

    /// <summary>
    /// Per-limb step counters read only in test mode, where each click advances through that limb's
    /// three reactions.
    /// </summary>
    private int levaRuka;
    private int desnaRuka;
    private int levaNoga;
    private int desnaNoga;

    /// <summary>
    /// Outside test mode the level chooses: below 6 plays row 9, 6 to 15 plays row 8, and 16 or
    /// more plays row 7; test mode cycles 9, 8, 7.
    /// </summary>
    public void KlikNaLevuRuku()
    {
        if (!zabranaKlika)
        {
            brojIdleStandardan = 0;
            StopCoroutine("Cekaj");

            if (Komunikacija.test)
            {
                if (levaRuka == 0)
                {
                    PustiAnimacijuBre(9);
                    levaRuka++;

                }
                else if (levaRuka == 1)
                {
                    PustiAnimacijuBre(8);
                    levaRuka++;

                }
                else if (levaRuka == 2)
                {
                    PustiAnimacijuBre(7);
                    levaRuka = 0;

                }

            }
            else
            {
                if (LevelKontroler.level < 6)
                {
                    PustiAnimacijuBre(9);
                }
                else if (LevelKontroler.level < 16)
                {
                    PustiAnimacijuBre(8);
                }
                else
                {
                    PustiAnimacijuBre(7);
                }


            }


        }
    }

    /// <summary>
    /// Same as the left arm except that the last reaction is row 6.
    /// </summary>
    public void KlikNaDesnuRuku()
    {
        if (!zabranaKlika)
        {
            brojIdleStandardan = 0;
            StopCoroutine("Cekaj");

            if (Komunikacija.test)
            {
                if (desnaRuka == 0)
                {
                    PustiAnimacijuBre(9);
                    desnaRuka++;

                }
                else if (desnaRuka == 1)
                {
                    PustiAnimacijuBre(8);
                    desnaRuka++;

                }
                else if (desnaRuka == 2)
                {
                    PustiAnimacijuBre(6);
                    desnaRuka = 0;

                }

            }
            else
            {
                if (LevelKontroler.level < 6)
                {
                    PustiAnimacijuBre(9);
                }
                else if (LevelKontroler.level < 16)
                {
                    PustiAnimacijuBre(8);
                }
                else
                {
                    PustiAnimacijuBre(6);
                }


            }

        }
    }

    /// <summary>
    /// Level below 11 plays row 12, 11 to 20 plays row 13, 21 or more plays row 14; test mode
    /// cycles 12, 13, 14.
    /// </summary>
    public void KlikNaLevuNogu()
    {
        if (!zabranaKlika)
        {
            brojIdleStandardan = 0;
            StopCoroutine("Cekaj");

            if (Komunikacija.test)
            {
                if (levaNoga == 0)
                {
                    PustiAnimacijuBre(12);
                    levaNoga++;

                }
                else if (levaNoga == 1)
                {
                    PustiAnimacijuBre(13);
                    levaNoga++;

                }
                else if (levaNoga == 2)
                {
                    PustiAnimacijuBre(14);
                    levaNoga = 0;

                }

            }
            else
            {
                if (LevelKontroler.level < 11)
                {
                    PustiAnimacijuBre(12);
                }
                else if (LevelKontroler.level < 21)
                {
                    PustiAnimacijuBre(13);
                }
                else
                {
                    PustiAnimacijuBre(14);
                }


            }


        }
    }

    /// <summary>
    /// Same thresholds as the left leg, with rows 10, 11 and 14.
    /// </summary>
    public void KlikNaDesnuNogu()
    {
        if (!zabranaKlika)
        {
            brojIdleStandardan = 0;
            StopCoroutine("Cekaj");

            if (Komunikacija.test)
            {
                if (desnaNoga == 0)
                {
                    PustiAnimacijuBre(10);
                    desnaNoga++;

                }
                else if (desnaNoga == 1)
                {
                    PustiAnimacijuBre(11);
                    desnaNoga++;

                }
                else if (desnaNoga == 2)
                {
                    PustiAnimacijuBre(14);
                    desnaNoga = 0;

                }

            }
            else
            {
                if (LevelKontroler.level < 11)
                {
                    PustiAnimacijuBre(10);
                }
                else if (LevelKontroler.level < 21)
                {
                    PustiAnimacijuBre(11);
                }
                else
                {
                    PustiAnimacijuBre(14);
                }


            }


        }
    }

    /// <summary>
    /// The fixed-action methods from here on share one pattern: stop the idle timer, request one
    /// row, and zero the standard idle counter so that its cycle restarts after the action.
    /// </summary>
    public void NeceViseDajede()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(36);
        brojIdleStandardan = 0;
    }

    public void JedeKrace()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(38);
        brojIdleStandardan = 0;
    }

    /// <summary>
    /// Requests row 0 and then row 51 after 0.01 s, so row 51 follows a different row.
    /// </summary>
    IEnumerator Jedenje()
    {
        PustiAnimacijuBre(0);
        yield return new WaitForSeconds(0.01f);
        PustiAnimacijuBre(51);
        brojIdleStandardan = 0;


    }

    public void Pisanje()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(29);
        brojIdleStandardan = 0;

    }

    public void OlaksaoSe()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(32);
        brojIdleStandardan = 0;

    }

    public void Kaki()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(39);
        brojIdleStandardan = 0;

    }

    public void KlikNaDesnuNoguDokKaki()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(30);
        brojIdleStandardan = 0;

    }

    public void KlikNaLevuNoguDokKaki()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(31);
        brojIdleStandardan = 0;

    }

    public void TrljaSapunom()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(40);
        brojIdleStandardan = 0;

    }

    public void TusiraSe()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(41);
        brojIdleStandardan = 0;

    }

    /// <summary>
    /// Also restarts the listening and hunger cycles.
    /// </summary>
    public void KadSeOkupa()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(42);
        brojIdleStandardan = 0;
        brojIdleSlusanje = 0;
        brojIdleGladan = 0;


    }



    public void NaspavaoSe()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(43);
        brojIdleStandardan = 0;
    }

    public void NijeSeNaspavao()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(44);
        brojIdleStandardan = 0;

    }

    public void SpavaLoop()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(45);
        brojIdleStandardan = 0;
    }

    public void PripremaSpavanja()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(46);
        brojIdleStandardan = 0;
    }

    public void PrekidSpavanja()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(47);
        brojIdleStandardan = 0;
    }

    /// <summary>
    /// Row 49 has its own intermediate value (74) when it is repeated.
    /// </summary>
    public void Tegovi()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(49);
        brojIdleStandardan = 0;
    }

    public void SviranjeDolazak()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(51);
        brojIdleStandardan = 0;
    }

    public void PKMIdle()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(55);
        brojIdleStandardan = 0;
    }

    public void PKMIzabraoPapir()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(56);
        brojIdleStandardan = 0;
    }

    public void PKMIzabraoKamen()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(57);
        brojIdleStandardan = 0;
    }

    public void PKMIzabraoMakaze()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(58);
        brojIdleStandardan = 0;
    }

    public void PKMIzgubio()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(61);
        brojIdleStandardan = 0;
    }

    public void PKMNereseno()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(60);
        brojIdleStandardan = 0;
    }

    public void PKMPobedio()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(59);
        brojIdleStandardan = 0;
    }

    /// <summary>
    /// Blocks listening so that the idle chosen after this animation offers no listening or
    /// bubbles.
    /// </summary>
    public void LevelUpAnim()
    {
        StopCoroutine("Cekaj");

        PustiAnimacijuBre(62);
        brojIdleStandardan = 0;
        brojIdleSlusanje = 0;
        blokirajSlusanje = true;

    }

    public void MenjaStajling()
    {
        StopCoroutine("Cekaj");

        PustiAnimacijuBre(63);
        brojIdleStandardan = 0;
        
    }

    public void SamGasiSvetlo()
    {
        StopCoroutine("Cekaj");

        PustiAnimacijuBre(64);
        brojIdleStandardan = 0;
    }

    public void ZongliranjeLoptica()
    {
        StopCoroutine("Cekaj");

        // Row 65 uses intermediate value 75 when it is repeated.
        PustiAnimacijuBre(65);
        brojIdleStandardan = 0;
    }

    /// <summary>
    /// Like LevelUpAnim, blocks listening for the next idle selection.
    /// </summary>
    public void RadujeSeAnim()
    {
        StopCoroutine("Cekaj");

        PustiAnimacijuBre(68);
        brojIdleStandardan = 0;
        blokirajSlusanje = true;

    }

    public void ZavrsioVezbanje()
    {
        StopCoroutine("Cekaj");

        PustiAnimacijuBre(4);
        brojIdleStandardan = 0;

    }

    public void PocinjuLoptice()
    {

        StopCoroutine("Cekaj");
        
        PustiAnimacijuBre(69);
        brojIdleStandardan = 0;


    }

    public void LopticeLoop()
    {
        StopCoroutine("Cekaj");

        PustiAnimacijuBre(70);
        brojIdleStandardan = 0;
    }

    public void LopticeLoop2()
    {
        StopCoroutine("Cekaj");

        PustiAnimacijuBre(72);
        brojIdleStandardan = 0;
    }

    /// <summary>
    /// Speeds the propeller animator to 3x; restarting VratiBrzinu makes the 2 s countdown run from
    /// the latest call before the speed returns to 1.
    /// </summary>
    public void PropelerKapaAnimacija()
    {
  
            PropelerKapaAnim.speed = 3f;
            StopCoroutine("VratiBrzinu");
            StartCoroutine("VratiBrzinu");
      

    }

    IEnumerator VratiBrzinu()
    {
        yield return new WaitForSeconds(2f);
        PropelerKapaAnim.speed = 1f;
    }

}
