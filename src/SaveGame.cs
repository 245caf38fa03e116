/*
 * Keeps player progress in two forms. The live store is Unity PlayerPrefs. The nested PlayerData
 * class copies the tracked keys into serializable fields so BinaryFormatter can write them, either
 * to playerInfo.dat under the persistent data path or to a byte array for the Google Play path.
 * Saving runs PlayerPrefs, then Setuj_Podatke, then Serialize. Loading runs Deserialize, then
 * Zapamti_U_Player_Prefs, then PlayerPrefs, after which named scene objects are told by
 * SendMessage to refresh. One component instance survives scene loads through the static control
 * field, and both copy methods must use the same key strings in the same way.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.UI;
using GoogleMobileAds.Api;


public class SaveGame : MonoBehaviour // Ovo je skripta za Perzistenciju podataka u kojoj save-ujemo podatke i Playerprefs-evima i u fajl
{

    /// <summary>
    /// Set by the first instance whose Awake runs. Every later instance compares itself with it and
    /// destroys itself, so this public static field is how other scripts reach the one surviving
    /// component.
    /// </summary>
    public static SaveGame control;
    /// <summary>
    /// Save sets this to the full persistent path and creates the file through it. Load assigns it
    /// twice but opens the file through its own concatenated path, so the value left here after
    /// Load is not the one used to read.
    /// </summary>
    string putanja;

    /// <summary>
    /// Holds the snapshot last read by Load or SetPlayerData, which Zapamti_U_PP copies into
    /// PlayerPrefs. It starts as a fresh PlayerData whose ints are 0 and bools false, so calling
    /// Zapamti_U_PP before any load would write values such as level 0 and 0 coins.
    /// </summary>
    PlayerData loadovani_podaci = new PlayerData();

    /// <summary>
    /// Gates only Save. GetPlayerData does not check it, so byte snapshots for the cloud are still
    /// produced while it is false.
    /// </summary>
    public bool dozvoljeno_saveovanje = true;

    void Awake()
    {
        // The first instance claims the static slot. Because the object is kept across scene
        // loads, a scene that is loaded again brings a second copy, which takes the else branch
        // below.
        if (control == null)
        {
            // Without this, the singleton would be destroyed on the next scene change and control
            // would point at a destroyed object.
            DontDestroyOnLoad(gameObject);
            control = this;
            if (Application.loadedLevel == 1)
            {

            }
        }
        else if (control != this)
        {
            // Destroys the duplicate's whole GameObject, not just this component, so any other
            // components on that object go with it.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Reads the saved file if it exists and pushes it into PlayerPrefs, then messages the
    /// GooglePlay object. If the file is missing, PlayerPrefs stay untouched, but the flag reset
    /// and the message below still happen.
    /// </summary>
    public void Load()
    {
        // Runs on every call, before the file check, whether or not any data is loaded.
        GPlaySkripta.mozeDisable = false;
        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            putanja = Application.persistentDataPath + "/playerInfo.dat";
            putanja = "/playerInfo.dat";
            BinaryFormatter bf = new BinaryFormatter();
            // The using block closes the stream even when Deserialize throws. Such an exception
            // leaves Load here, so neither Zapamti_U_PP nor the GooglePlay message runs.
            using (FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open))
            {
                // The cast throws InvalidCastException if the file's root object is not a
                // PlayerData.
                loadovani_podaci = (PlayerData)bf.Deserialize(file);
            }
            // Reached only after a successful read, so PlayerPrefs change only when the file
            // existed and deserialized.
            Zapamti_U_PP();
        }

        // Find is called twice, once to test and once to send. With Unity's default SendMessage
        // options, an error is reported if no component on that object has a Restartuj method.
        if (GameObject.Find("GooglePlay") != null)
        {
            GameObject.Find("GooglePlay").SendMessage("Restartuj");
        }
    }

    /// <summary>
    /// Delegates to the snapshot's own copy-back. loadovani_podaci must already hold the wanted
    /// data, which Load and SetPlayerData both ensure before calling this.
    /// </summary>
    public void Zapamti_U_PP()
    {
        loadovani_podaci.Zapamti_U_Player_Prefs();
        Debug.Log("Zapamti_U_PP");



    }

    /// <summary>
    /// Builds a new snapshot from the current PlayerPrefs rather than writing loadovani_podaci, so
    /// the file always reflects live values at the moment of saving.
    /// </summary>
    public void Save()
    {

        if (dozvoljeno_saveovanje)
        {

            putanja = Application.persistentDataPath + "/playerInfo.dat";
            BinaryFormatter bf = new BinaryFormatter();
            // File.Create truncates an existing file or creates a new one, so each save replaces
            // the whole file rather than appending.
            FileStream file = File.Create(putanja);
            PlayerData data = new PlayerData();
            // Setuj_Podatke also writes the updated total play time back to PlayerPrefs and saves
            // them, so saving to file changes PlayerPrefs as a side effect.
            data.Setuj_Podatke();
            bf.Serialize(file, data);
            // Closing flushes the serialized bytes to disk, and the log line runs only after that.
            file.Close();
            Debug.Log("sacuvao u fajl na putanji " + putanja);
        }

    }
    void Update()
    {
        // GetKey is true on every frame the key is held, so holding P saves once per frame.
        // Holding both keys saves and then loads within the same frame.
        if (Input.GetKey(KeyCode.P))
        {
            Save();
        }

        if (Input.GetKey(KeyCode.I))
        {
            Load();
        }
    }


    // takoje GOOGLE PLAY

    public byte[] GetPlayerData()
    {
        // Produces the same serialized form as the file written by Save, but in memory. It is not
        // gated by dozvoljeno_saveovanje, and like Save it updates the stored play time through
        // Setuj_Podatke.
        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream file = new MemoryStream();
        //save savegame data
        PlayerData data = new PlayerData();
        // A fresh snapshot is taken from PlayerPrefs, so the bytes carry current prefs, not the
        // last loaded data.
        data.Setuj_Podatke();
        bf.Serialize(file, data);
        // convert the file data to byte arrays
        return file.ToArray();
    }


    /// <summary>
    /// Inverse of GetPlayerData for bytes from the cloud. A null array throws at array.Length, and
    /// a failed Deserialize throws before the assignment, leaving loadovani_podaci and PlayerPrefs
    /// unchanged.
    /// </summary>
    public void SetPlayerData(byte[] array)
    {
        BinaryFormatter bf = new BinaryFormatter();
        // The binder is consulted for each type named in the stream before it is built, so a
        // payload naming another type stops with SerializationException.
        bf.Binder = new PlayerDataBinder();
        MemoryStream file = new MemoryStream();
        file.Write(array, 0, array.Length);
        // Write leaves the position at the end of the data. Without rewinding to 0, Deserialize
        // would start at the end of the stream and fail.
        file.Seek(0, SeekOrigin.Begin);
        loadovani_podaci = (PlayerData)bf.Deserialize(file);

        // Only reached after the bytes deserialized into a PlayerData, so PlayerPrefs change only
        // on a valid payload.
        Zapamti_U_PP();



    }

    // Bytes from the cloud may hold only PlayerData: any other type is refused before it is built.
    class PlayerDataBinder : System.Runtime.Serialization.SerializationBinder
    {
        /// <summary>
        /// Matching uses only the type's full name, so the assembly name in the stream is ignored.
        /// For this nested class the full name is SaveGame+PlayerData, and any other name throws
        /// with that name as the message.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName != typeof(PlayerData).FullName) throw new System.Runtime.Serialization.SerializationException(typeName);
            return typeof(PlayerData);
        }
    }

    /// <summary>
    /// Needed for BinaryFormatter. Private instance fields are serialized along with public ones,
    /// while the static vremeDoPoslednjegSnimanja is not part of the stream.
    /// </summary>
    [System.Serializable]
    class PlayerData //Klasa u koju cuvamo i u kojoj setujemo sve podatke
    {
        /// <summary>
        /// Filled from the device on each snapshot. Zapamti_U_Player_Prefs does not write it back.
        /// </summary>
        public string DeviceID;
        /// <summary>
        /// Copied both ways under the key Sesija. It reads as 0 when that key was never set.
        /// </summary>
        int sesija;
        /// <summary>
        /// Total play time in seconds, as measured by Time.realtimeSinceStartup deltas in
        /// Setuj_Podatke.
        /// </summary>
        public float ukupnoVremeUApplikaciji;
        /// <summary>
        /// Being static, this is shared by all snapshots in the process and is not saved. It starts
        /// at 0 on each launch and marks how much of realtimeSinceStartup has already been added to
        /// the total.
        /// </summary>
        static float vremeDoPoslednjegSnimanja;
        public int br_xp;
        public int lvl_igraca;
        public int brojKoina;
        public string jezik;
        /// <summary>
        /// Stored and restored as a string under the key of the same name. An empty value comes
        /// back when the key is missing.
        /// </summary>
        string OstavljenDaSpava;
        bool muzika;
        bool notif;
        bool widget;
        bool PresaoTutorijal;

        public int defaultna_vrednost = -987654321;

        int velicinaAvatara;
        //POSTAVKE I VELICINA AVATARA


        int brojInvite;
        bool lajkovao;
        bool lajkovao_2;
        bool inviteovao;
        bool shareovao;
        bool zapratio;
        bool tvitovao;
        bool zapratio_vk;
        bool subscribovaoYouTube;
        //BROJ INVITE-OVA  I EKSTRA REWARD


        int[] kupljeniZidoviDnevna = new int[10];
        /// <summary>
        /// Like the other purchase and viewed arrays, each entry becomes 1 when the matching
        /// numbered key exists and 2 when it does not. An array in a fresh instance holds 0 until
        /// Setuj_Podatke runs, and its length sets how many numbered keys are checked.
        /// </summary>
        int[] kupljeniPodoviDnevna = new int[10];
        int[] kupljeniTepisiDnevna = new int[10];
        int[] kupljeneKonzoleGames = new int[7];
        int[] kupljeneKonzoleVezbanje = new int[7];
        int BrojIzabranZidDnevna;
        int BrojIzabranPodDnevna;
        int BrojIzabranTepihDnevna;
        int BrojIzabranKonzolaGames;
        int BrojIzabranKonzolaVezbanje;
        //DNEVNA SOBA

        int[] pregledaoZidoveDnevna = new int[10];
        /// <summary>
        /// Each viewed array must have the same length as its purchase partner, because both are
        /// indexed in one loop bounded by the purchase array's length.
        /// </summary>
        int[] pregledaoPodoveDnevna = new int[10];
        int[] pregledaoTepiheDnevna = new int[10];
        int[] pregledaoKonzoleGames = new int[7];
        int[] pregledaoKonzoleVezbanje = new int[7];
        // NOVO U DNEVNA SOBA 


        int[] kupljeniZidoviKuhinja = new int[26];
        /// <summary>
        /// Kitchen walls use 26 slots, so keys ZidoviKuhinja0 through ZidoviKuhinja25 are checked,
        /// and likewise with the New suffix.
        /// </summary>
        int[] kupljeniStoloviKuhinja = new int[20];
        int[] kupljeniFrizideri = new int[10];
        int[] kupljeniProzori = new int[7];
        int BrojIzabranZidKuhinja;
        int BrojIzabranSto;
        int BrojIzabranFrizider;
        int BrojIzabranProzor;
        //KUHINJA

        int[] pregledaoZidoveKuhinja = new int[26];
        int[] pregledaoStolove = new int[20];
        int[] pregledaoFrizidere = new int[10];
        int[] pregledaoProzore = new int[7];
        //NOVO U KUHINJA

        int[] kupljeniZidoviKupatilo = new int[26];
        int[] kupljeniPodoviKupatilo = new int[20];
        int[] kupljeniTepisiKupatilo = new int[20];
        int[] kupljenaZavesaKupatilo = new int[20];
        int[] kupljenaOgledalaKupatilo = new int[12];
        int BrojIzabranZidKupatilo;
        int BrojIzabranPodKupatilo;
        int BrojIzabranTepihKupatilo;
        int BrojIzabranaZavesaKupatilo;
        int BrojIzabranOgledaloKupatilo;
        //KUPATILO


        int[] pregledaoZidoveKupatilo = new int[26];
        int[] pregledaoPodoveKupatilo = new int[20];
        int[] pregledaoTepiheKupatilo = new int[20];
        int[] pregledaoZaveseKupatilo = new int[20];
        int[] pregledaoOgledalaKupatilo = new int[12];
        //NOVO U KUPATILO

        int[] pregledaoZidoveSpavaca = new int[26];
        int[] pregledaoPosteljine = new int[20];
        int[] pregledaoLampe = new int[10];
        int[] pregledaoKrevete = new int[11];
        //NOVO U SPAVACA SOBA

        int[] kupljeniZidoviSpavaca = new int[26];
        int[] kupljenePosteljine = new int[20];
        int[] kupljeneLampe = new int[10];
        int[] kupljeniKreveti = new int[11];
        //SPAVACA SOBA
        int BrojIzabranZidSpavaca;
        int BrojIzabranaPosteljina;
        int BrojIzabranaLampa;
        int BrojIzabranKrevet;

        /// <summary>
        /// The avatar viewed arrays pair by length with the purchased arrays below: 13 hats, 15
        /// eyes, 11 glasses, 15 outfits and 13 skins.
        /// </summary>
        int[] pregledaoKape = new int[13];
        int[] pregledaoOci = new int[15];
        int[] pregledaoNaocare = new int[11];
        int[] pregledaoOutfite = new int[15];
        int[] pregledaoSkinove = new int[13];
        //NOVO U IZGLED


        int[] kupljeneKape = new int[13];
        int[] kupljeneOci = new int[15];
        int[] kupljeneNaocare = new int[11];
        int[] kupljeniOutfiti = new int[15];
        int[] kupljeniSkinovi = new int[13];
        int BrojIzabranaKapa;
        int BrojIzabraneOci;
        int BrojIzabraneNaocare;
        int BrojIzabranOutfit;
        int BrojIzabranSkin;
        //IZGLED AVATARA I IZGLED OKO AVATARA, I KAPA OKO AVATARA

        int ScoreZaSmash;
        /// <summary>
        /// Each score is copied to and from its own PlayerPrefs key, listed in Setuj_Podatke, and
        /// defaults to 0.
        /// </summary>
        int SkorZaFlappy;
        int ScoreZaSpikes;
        int SkorZaSnake;
        int ScoreZaWatchOut;
        int ScoreZaJump;
        int ScoreZaCatchtheFood;
        //ZA MINIGEJMOVE



        int brojWatchOut;
        /// <summary>
        /// Play counters per minigame, restored one-to-one under keys of the same names.
        /// </summary>
        int brojJump;
        int brojSpikes;
        int brojSnake;
        int brojCatchFood;
        //ZA BROJANJE KOLIKO URADI ODREDJENI MINIGEJM



        int[] kolicinaNamirnicaPotions = new int[4];//cetiri niza sa brojem slozenih za 4 vrste flasica
        /// <summary>
        /// The room energy values default to 50, 45, 35 and 85 when their keys are absent.
        /// </summary>
        int energijaDnevnaSoba;
        int energijaKuhinjaSoba;
        int energijaKupatiloSoba;
        int energijaSpavacaSoba;
        //ZA ENERGIJU


        int trenutnaVrednostCistoce;
        /// <summary>
        /// These default to 90, 100 and 20 respectively when the keys are absent.
        /// </summary>
        int trenutnaVrednostZdravlja;
        int trenutnaVrednostCistoceZuba;
        //ZA PARAMETRE SAVAVANJA


        public void Setuj_Podatke() //ovde sredimo podatke i zapisujemo ih u klasu
        {
            // Fills every field from PlayerPrefs. If an object named EnergyKontroler exists,
            // SacuvajEnergije is sent to it first. SendMessage runs synchronously, so whatever
            // that method writes is in place before the energy keys are read further down.
            if (GameObject.Find("EnergyKontroler") != null)
            {
                GameObject.Find("EnergyKontroler").SendMessage("SacuvajEnergije");
            }


            // Read from the device each time, so a snapshot taken on another device carries that
            // device's identifier.
            DeviceID = SystemInfo.deviceUniqueIdentifier;
            sesija = PlayerPrefs.GetInt("Sesija");
            ukupnoVremeUApplikaciji = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji", 0);
            // Adds only the time since the previous snapshot in this process. Example: stored
            // total 1000 and no earlier snapshot gives 1000 + 120 at 120 s of runtime, and a
            // second call at 300 s adds 180 more, giving 1300.
            ukupnoVremeUApplikaciji += Time.realtimeSinceStartup - vremeDoPoslednjegSnimanja;
            vremeDoPoslednjegSnimanja = Time.realtimeSinceStartup;
            PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", ukupnoVremeUApplikaciji);
            // Writes all pending PlayerPrefs to storage, not just the time key.
            PlayerPrefs.Save();

            // A snapshot on a device with none of these keys carries 35 points, level 1, 1000
            // coins and Engleski as the language.
            br_xp = (PlayerPrefs.GetInt("TrenutniPoeni", 35));
            lvl_igraca = PlayerPrefs.GetInt("TrenutniLevel", 1);
            brojKoina = PlayerPrefs.GetInt("brojKoina", 1000);
            jezik = PlayerPrefs.GetString("jezik", "Engleski");
            OstavljenDaSpava = PlayerPrefs.GetString("OstavljenDaSpava");
 
            // The key VelicinaPande feeds velicinaAvatara, defaulting to 1.
            velicinaAvatara = PlayerPrefs.GetInt("VelicinaPande", 1);



            //------------------------------------------------------
            BrojIzabranZidDnevna = PlayerPrefs.GetInt("SelektovanZidDnevna", 0);
            // The selected index for each living-room slot defaults to 0 when never set.
            BrojIzabranPodDnevna = PlayerPrefs.GetInt("SelektovanPodDnevna", 0);
            BrojIzabranTepihDnevna = PlayerPrefs.GetInt("SelektovanTepihDnevna", 0);
            BrojIzabranKonzolaGames = PlayerPrefs.GetInt("SelektovanKonzolaGames", 0);
            BrojIzabranKonzolaVezbanje = PlayerPrefs.GetInt("SelektovanKonzolaVezbanje", 0);

            // The key strings here and in Zapamti_U_Player_Prefs must match exactly, including the
            // New suffix used for the viewed state, or an item is read in one direction and lost
            // in the other.
            for (int i = 0; i < kupljeniZidoviDnevna.Length; i++) // OVDE SU SVE REGULARNE ZAMENE
            {
                if (PlayerPrefs.HasKey("ZidoviDnevnaNew" + i))
                {
                    // Only whether the key exists counts; its stored value is never read. If
                    // ZidoviDnevnaNew3 exists, entry 3 becomes 1.
                    pregledaoZidoveDnevna[i] = 1;
                }
                else pregledaoZidoveDnevna[i] = 2;
                if (PlayerPrefs.HasKey("ZidoviDnevna" + i))
                {
                    kupljeniZidoviDnevna[i] = 1;
                }
                else kupljeniZidoviDnevna[i] = 2;
            }
            for (int i = 0; i < kupljeniPodoviDnevna.Length; i++)
            {
                if (PlayerPrefs.HasKey("PodoviDnevnaNew" + i))
                {
                    pregledaoPodoveDnevna[i] = 1;
                }
                else pregledaoPodoveDnevna[i] = 2;
                if (PlayerPrefs.HasKey("PodoviDnevna" + i))
                {
                    kupljeniPodoviDnevna[i] = 1;
                }
                else kupljeniPodoviDnevna[i] = 2;
            }
            for (int i = 0; i < kupljeniTepisiDnevna.Length; i++)
            {
                if (PlayerPrefs.HasKey("TepisiDnevnaNew" + i))
                {
                    pregledaoTepiheDnevna[i] = 1;
                }
                else pregledaoTepiheDnevna[i] = 2;
                if (PlayerPrefs.HasKey("TepisiDnevna" + i))
                {
                    kupljeniTepisiDnevna[i] = 1;
                }
                else kupljeniTepisiDnevna[i] = 2;
            }
            for (int i = 0; i < kupljeneKonzoleGames.Length; i++)
            {
                // The console keys use different stems for the viewed and bought states,
                // KonzolaGamesNew versus KonzoleGames, and Zapamti_U_Player_Prefs uses the same
                // pair.
                if (PlayerPrefs.HasKey("KonzolaGamesNew" + i))
                {
                    pregledaoKonzoleGames[i] = 1;
                }
                else pregledaoKonzoleGames[i] = 2;
                if (PlayerPrefs.HasKey("KonzoleGames" + i))
                {
                    kupljeneKonzoleGames[i] = 1;
                }
                else kupljeneKonzoleGames[i] = 2;
            }
            for (int i = 0; i < kupljeneKonzoleVezbanje.Length; i++)
            {
                if (PlayerPrefs.HasKey("KonzolaVezbanjeNew" + i))
                {
                    pregledaoKonzoleVezbanje[i] = 1;
                }
                else pregledaoKonzoleVezbanje[i] = 2;
                if (PlayerPrefs.HasKey("KonzoleVezbanje" + i))
                {
                    kupljeneKonzoleVezbanje[i] = 1;
                }
                else kupljeneKonzoleVezbanje[i] = 2;
            }


            // OVDE SEJV SLOT ZA KUHINJU
            BrojIzabranZidKuhinja = PlayerPrefs.GetInt("SelektovanZidKuhinja", 0);
            // Kitchen selections are read with a default of 0, the same as the other rooms.
            BrojIzabranSto = PlayerPrefs.GetInt("SelektovanStoKuhinja", 0);
            BrojIzabranFrizider = PlayerPrefs.GetInt("SelektovanFriziderKuhinja", 0);
            BrojIzabranProzor = PlayerPrefs.GetInt("SelektovanProzorKuhinja", 0);
            for (int i = 0; i < kupljeniZidoviKuhinja.Length; i++) // OVDE SU SVE REGULARNE ZAMENE
            {
                if (PlayerPrefs.HasKey("ZidoviKuhinjaNew" + i))
                {
                    pregledaoZidoveKuhinja[i] = 1;
                }
                else pregledaoZidoveKuhinja[i] = 2;
                if (PlayerPrefs.HasKey("ZidoviKuhinja" + i))
                {
                    kupljeniZidoviKuhinja[i] = 1;
                }
                else kupljeniZidoviKuhinja[i] = 2;
            }
            for (int i = 0; i < kupljeniStoloviKuhinja.Length; i++)
            {
                if (PlayerPrefs.HasKey("StoloviKuhinjaNew" + i))
                {
                    pregledaoStolove[i] = 1;
                }
                else pregledaoStolove[i] = 2;
                if (PlayerPrefs.HasKey("StoloviKuhinja" + i))
                {
                    kupljeniStoloviKuhinja[i] = 1;
                }
                else kupljeniStoloviKuhinja[i] = 2;
            }
            for (int i = 0; i < kupljeniFrizideri.Length; i++)
            {
                if (PlayerPrefs.HasKey("FrizideriKuhinjaNew" + i))
                {
                    pregledaoFrizidere[i] = 1;
                }
                else pregledaoFrizidere[i] = 2;
                if (PlayerPrefs.HasKey("FrizideriKuhinja" + i))
                {
                    kupljeniFrizideri[i] = 1;
                }
                else kupljeniFrizideri[i] = 2;
            }
            for (int i = 0; i < kupljeniProzori.Length; i++)
            {
                if (PlayerPrefs.HasKey("ProzoriKuhinjaNew" + i))
                {
                    pregledaoProzore[i] = 1;
                }
                else pregledaoProzore[i] = 2;
                if (PlayerPrefs.HasKey("ProzoriKuhinja" + i))
                {
                    kupljeniProzori[i] = 1;
                }
                else kupljeniProzori[i] = 2;
            }
            // OVDE KRAJ SLOTA ZA KUHINJU
            BrojIzabranZidKupatilo = PlayerPrefs.GetInt("SelektovanZidKupatilo", 0);
            BrojIzabranPodKupatilo = PlayerPrefs.GetInt("SelektovanPodKupatilo", 0);
            BrojIzabranTepihKupatilo = PlayerPrefs.GetInt("SelektovanTepihKupatilo", 0);
            BrojIzabranaZavesaKupatilo = PlayerPrefs.GetInt("SelektovanaZavesaKupatilo", 0);
            BrojIzabranOgledaloKupatilo = PlayerPrefs.GetInt("SelektovanOgledaloKupatilo", 0);
            for (int i = 0; i < kupljeniZidoviKupatilo.Length; i++) // OVDE SU SVE REGULARNE ZAMENE
            {

                if (PlayerPrefs.HasKey("ZidoviKupatiloNew" + i))
                {
                    pregledaoZidoveKupatilo[i] = 1;
                }
                else pregledaoZidoveKupatilo[i] = 2;
                if (PlayerPrefs.HasKey("ZidoviKupatilo" + i))
                {
                    kupljeniZidoviKupatilo[i] = 1;
                }
                else kupljeniZidoviKupatilo[i] = 2;
            }
            for (int i = 0; i < kupljeniPodoviKupatilo.Length; i++)
            {
                if (PlayerPrefs.HasKey("PodoviKupatiloNew" + i))
                {
                    pregledaoPodoveKupatilo[i] = 1;
                }
                else pregledaoPodoveKupatilo[i] = 2;
                if (PlayerPrefs.HasKey("PodoviKupatilo" + i))
                {
                    kupljeniPodoviKupatilo[i] = 1;
                }
                else kupljeniPodoviKupatilo[i] = 2;
            }
            for (int i = 0; i < kupljeniTepisiKupatilo.Length; i++)
            {
                if (PlayerPrefs.HasKey("TepisiKupatiloNew" + i))
                {
                    pregledaoTepiheKupatilo[i] = 1;
                }
                else pregledaoTepiheKupatilo[i] = 2;
                if (PlayerPrefs.HasKey("TepisiKupatilo" + i))
                {
                    kupljeniTepisiKupatilo[i] = 1;
                }
                else kupljeniTepisiKupatilo[i] = 2;
            }
            for (int i = 0; i < kupljenaZavesaKupatilo.Length; i++)
            {
                if (PlayerPrefs.HasKey("ZavesaKupatiloNew" + i))
                {
                    pregledaoZaveseKupatilo[i] = 1;
                }
                else pregledaoZaveseKupatilo[i] = 2;
                if (PlayerPrefs.HasKey("ZavesaKupatilo" + i))
                {
                    kupljenaZavesaKupatilo[i] = 1;
                }
                else kupljenaZavesaKupatilo[i] = 2;
            }
            for (int i = 0; i < kupljenaOgledalaKupatilo.Length; i++)
            {
                // The mirror viewed key uses the stem Ogledala while the bought key uses Ogledalo,
                // and the same two strings appear in the restore loop.
                if (PlayerPrefs.HasKey("OgledalaKupatiloNew" + i))
                {
                    pregledaoOgledalaKupatilo[i] = 1;
                }
                else pregledaoOgledalaKupatilo[i] = 2;
                if (PlayerPrefs.HasKey("OgledaloKupatilo" + i))
                {
                    kupljenaOgledalaKupatilo[i] = 1;
                }
                else kupljenaOgledalaKupatilo[i] = 2;
            }
            //------------------------
            BrojIzabranZidSpavaca = PlayerPrefs.GetInt("SelektovanZidSpavaca", 0);
            // Bedroom selections default to 0 when never set.
            BrojIzabranaPosteljina = PlayerPrefs.GetInt("SelektovanaPosteljina", 0);
            BrojIzabranaLampa = PlayerPrefs.GetInt("SelektovanaLampa", 0);
            BrojIzabranKrevet = PlayerPrefs.GetInt("SelektovanKrevet", 0);

            for (int i = 0; i < kupljeniZidoviSpavaca.Length; i++) // OVDE SU SVE REGULARNE ZAMENE
            {

                if (PlayerPrefs.HasKey("ZidoviSpavacaNew" + i))
                {
                    pregledaoZidoveSpavaca[i] = 1;
                }
                else pregledaoZidoveSpavaca[i] = 2;
                if (PlayerPrefs.HasKey("ZidoviSpavaca" + i))
                {
                    kupljeniZidoviSpavaca[i] = 1;
                }
                else kupljeniZidoviSpavaca[i] = 2;
            }
            for (int i = 0; i < kupljenePosteljine.Length; i++)
            {
                if (PlayerPrefs.HasKey("PosteljinaSpavacaNew" + i))
                {
                    pregledaoPosteljine[i] = 1;
                }
                else pregledaoPosteljine[i] = 2;
                if (PlayerPrefs.HasKey("PosteljinaSpavaca" + i))
                {
                    kupljenePosteljine[i] = 1;
                }
                else kupljenePosteljine[i] = 2;
            }
            for (int i = 0; i < kupljeneLampe.Length; i++)
            {
                if (PlayerPrefs.HasKey("LampeSpavacaNew" + i))
                {
                    pregledaoLampe[i] = 1;
                }
                else pregledaoLampe[i] = 2;
                if (PlayerPrefs.HasKey("LampeSpavaca" + i))
                {
                    kupljeneLampe[i] = 1;
                }
                else kupljeneLampe[i] = 2;
            }
            for (int i = 0; i < kupljeniKreveti.Length; i++)
            {
                if (PlayerPrefs.HasKey("KrevetSpavacaNew" + i))
                {
                    pregledaoKrevete[i] = 1;
                }
                else pregledaoKrevete[i] = 2;
                if (PlayerPrefs.HasKey("KrevetSpavaca" + i))
                {
                    kupljeniKreveti[i] = 1;
                }
                else kupljeniKreveti[i] = 2;
            }


            // Hat, glasses and outfit default to -1 when unset, while eyes and skin default to 0.
            // These defaults travel into the snapshot unchanged.
            BrojIzabranaKapa = PlayerPrefs.GetInt("kojeKape", -1);
            BrojIzabraneOci = PlayerPrefs.GetInt("kojeOko", 0);
            BrojIzabraneNaocare = PlayerPrefs.GetInt("KojeNaocare", -1);
            BrojIzabranOutfit = PlayerPrefs.GetInt("kojeOdelo", -1);
            BrojIzabranSkin = PlayerPrefs.GetInt("kojiSkin", 0);


            for (int i = 0; i < kupljeneKape.Length; i++) // OVDE SU SVE REGULARNE ZAMENE
            {
                if (PlayerPrefs.HasKey("KapeNoveNew" + i))
                {
                    pregledaoKape[i] = 1;
                }
                else pregledaoKape[i] = 2;
                if (PlayerPrefs.HasKey("KapeNove" + i))
                {
                    kupljeneKape[i] = 1;
                }
                else kupljeneKape[i] = 2;
            }
            for (int i = 0; i < kupljeneOci.Length; i++)
            {
                if (PlayerPrefs.HasKey("OciNoveNew" + i))
                {
                    pregledaoOci[i] = 1;
                }
                else pregledaoOci[i] = 2;
                if (PlayerPrefs.HasKey("OciNove" + i))
                {
                    kupljeneOci[i] = 1;
                }
                else kupljeneOci[i] = 2;
            }
            for (int i = 0; i < kupljeneNaocare.Length; i++)
            {
                if (PlayerPrefs.HasKey("NaocareNoveNew" + i))
                {
                    pregledaoNaocare[i] = 1;
                }
                else pregledaoNaocare[i] = 2;
                if (PlayerPrefs.HasKey("NaocareNove" + i))
                {
                    kupljeneNaocare[i] = 1;
                }
                else kupljeneNaocare[i] = 2;
            }
            for (int i = 0; i < kupljeniOutfiti.Length; i++)
            {
                if (PlayerPrefs.HasKey("OdelaNoviNew" + i))
                {
                    pregledaoOutfite[i] = 1;
                }
                else pregledaoOutfite[i] = 2;
                if (PlayerPrefs.HasKey("OdelaNovi" + i))
                {
                    kupljeniOutfiti[i] = 1;
                }
                else kupljeniOutfiti[i] = 2;
            }
            for (int i = 0; i < kupljeniSkinovi.Length; i++)
            {
                if (PlayerPrefs.HasKey("SkinNoviNew" + i))
                {
                    pregledaoSkinove[i] = 1;
                }
                else pregledaoSkinove[i] = 2;
                if (PlayerPrefs.HasKey("SkinNovi" + i))
                {
                    kupljeniSkinovi[i] = 1;
                }
                else kupljeniSkinovi[i] = 2;
            }
            //-------------------------------

            ScoreZaSmash = PlayerPrefs.GetInt("Score", 0);
            // The Snake, Watch Out, Jump and Catch the Food scores come from keys whose names
            // differ from the field names. The mapping must match the SetInt calls in
            // Zapamti_U_Player_Prefs.
            SkorZaFlappy = PlayerPrefs.GetInt("HighScoreFlappy", 0);
            ScoreZaSpikes = PlayerPrefs.GetInt("score", 0);
            SkorZaSnake = PlayerPrefs.GetInt("highscoreZmija", 0);
            ScoreZaWatchOut = PlayerPrefs.GetInt("HighScoreWatch", 0);
            ScoreZaJump = PlayerPrefs.GetInt("PoeniBroj", 0);
            ScoreZaCatchtheFood = PlayerPrefs.GetInt("ScoreMajmuni", 0);

            // Logs the array as it stands before the reload on the next line. On a freshly built
            // snapshot these are the zeros of the initializer.
            for (int i = 0; i < kolicinaNamirnicaPotions.Length; i++)
            { Debug.Log("kolicinaNamirnicaPotions" + i + " : " + kolicinaNamirnicaPotions[i]); }

            // Assigns a new array object, so the field's length becomes whatever this call returns
            // rather than the 4 from the initializer.
            kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);//cetiri niza sa brojem slozenih za 4 vrste flasica
            // Only a stored 1, or a missing key, counts as on. Example: a stored 2 or 0 reads as
            // off, and the restore then writes 2.
            if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
            {
                muzika = true;
            }
            else
            {
                muzika = false;
            }
            if (PlayerPrefs.GetInt("WidgetOn", 1) == 1)
            {
                widget = true;
            }
            else
            {
                widget = false;
            }
            if (PlayerPrefs.GetInt("NotificationOn", 1) == 1)
            {
                notif = true;
            }
            else
            {
                notif = false;
            }


            // Presence of the key alone sets the flag, and Zapamti_U_Player_Prefs sets or deletes
            // the key to match it.
            if (PlayerPrefs.HasKey("PrikazaoRewardPosleTutorijala")) { PresaoTutorijal = true; } else { PresaoTutorijal = false; }//ZA PRIKAZIVANJE REWARDA POSLE TUTORIJALA


            brojWatchOut = PlayerPrefs.GetInt("brojWatchOut", 0);
            brojJump = PlayerPrefs.GetInt("brojJump", 0);
            brojSpikes = PlayerPrefs.GetInt("brojSpikes", 0);
            brojSnake = PlayerPrefs.GetInt("brojSnake", 0);
            brojCatchFood = PlayerPrefs.GetInt("brojCatchFood", 0);

            // Each social flag mirrors whether its key exists. Unlike the item keys, these are
            // deleted again on restore when false, so they round-trip exactly.
            if (PlayerPrefs.HasKey("vk")) { zapratio_vk = true; } else { zapratio_vk = false; }
            if (PlayerPrefs.HasKey("youtube")) { subscribovaoYouTube = true; } else { subscribovaoYouTube = false; }
            if (PlayerPrefs.HasKey("LikeCompany")) { lajkovao = true; } else { lajkovao = false; }
            if (PlayerPrefs.HasKey("LikeGame")) { lajkovao_2 = true; } else { lajkovao_2 = false; }
            if (PlayerPrefs.HasKey("Invite")) { inviteovao = true; } else { inviteovao = false; }
            if (PlayerPrefs.HasKey("Share")) { shareovao = true; } else { shareovao = false; }
            if (PlayerPrefs.HasKey("FollowOnTwitter")) { zapratio = true; } else { zapratio = false; }
            if (PlayerPrefs.HasKey("Tweet")) { tvitovao = true; } else { tvitovao = false; }

            // The invite counter defaults to 0.
            brojInvite = PlayerPrefs.GetInt("brojacInvajtova", 0);

            // These defaults apply only when the keys are absent, which is after the energy
            // controller has had its chance to write them above.
            energijaDnevnaSoba = PlayerPrefs.GetInt("EnergijaSobaIgra", 50);
            energijaKuhinjaSoba = PlayerPrefs.GetInt("EnergijaKuhinja", 45);
            energijaKupatiloSoba = PlayerPrefs.GetInt("EnergijaKupatilo", 35);
            energijaSpavacaSoba = PlayerPrefs.GetInt("EnergijaSpavacaSoba", 85);

            trenutnaVrednostCistoce = PlayerPrefs.GetInt("trenutnaVrednostCistoce", 90);
            trenutnaVrednostCistoceZuba = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 20);
            trenutnaVrednostZdravlja = PlayerPrefs.GetInt("trenutnaVrednostZdravlja", 100);
            // Logged last, so the message shows the value captured in this snapshot.
            Debug.Log("SNIMAJU SE  PODACI ZA SPAVANJE SA VREDNOST " + OstavljenDaSpava);
        }


        /// <summary>
        /// Writes each field back under the same key Setuj_Podatke read it from. Item keys are only
        /// ever added, so restoring an older snapshot keeps items already listed in newer prefs.
        /// Tutorial and social keys are set or deleted to match exactly. No PlayerPrefs.Save call
        /// is made here.
        /// </summary>
        public void Zapamti_U_Player_Prefs() //Ogromna funkcija koja zapisuje podatke iz klase u Player_prefs-e
        {
            // Stores the moment of restoring, not of snapshotting, as DateTime.ToBinary text. It
            // reads back with long.Parse followed by DateTime.FromBinary.
            PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
            // Marks the PrviPut key as present on every restore, whatever the snapshot holds.
            PlayerPrefs.SetString("PrviPut", "aaa");
            // Restores the total. The static baseline is not reset, so the next snapshot adds the
            // time since the previous snapshot in this process on top of this restored value.
            PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", ukupnoVremeUApplikaciji);
            PlayerPrefs.SetInt("TrenutniLevel", lvl_igraca);
            PlayerPrefs.SetInt("TrenutniPoeni", br_xp);
            PlayerPrefs.SetInt("brojKoina", brojKoina);
            PlayerPrefs.SetInt("Sesija", sesija);
            PlayerPrefs.SetString("jezik", jezik);
            PlayerPrefs.SetString("OstavljenDaSpava", OstavljenDaSpava);
       
            PlayerPrefs.SetInt("VelicinaPande", velicinaAvatara);
            // Reads the key back right after setting it, so the log confirms the stored value.
            Debug.Log("UCITANI PODACI ZA SPAVANJE SA VREDNOST " + PlayerPrefs.GetString("OstavljenDaSpava"));


            //----------------------

            PlayerPrefs.SetInt("SelektovanZidDnevna", BrojIzabranZidDnevna);
            // The living-room selections are written without range checks, so whatever index the
            // snapshot holds becomes the selection.
            PlayerPrefs.SetInt("SelektovanPodDnevna", BrojIzabranPodDnevna);
            PlayerPrefs.SetInt("SelektovanTepihDnevna", BrojIzabranTepihDnevna);

            PlayerPrefs.SetInt("SelektovanKonzolaGames", BrojIzabranKonzolaGames);
            PlayerPrefs.SetInt("SelektovanKonzolaVezbanje", BrojIzabranKonzolaVezbanje);
            // Loops over the purchase array's length and reads the viewed array with the same
            // index, as in Setuj_Podatke.
            for (int i = 0; i < kupljeniZidoviDnevna.Length; i++)
            {
                // Example: entry 3 equal to 1 sets ZidoviDnevnaNew3. An entry of 2 or 0 leaves any
                // existing key in place.
                if (pregledaoZidoveDnevna[i] == 1) { PlayerPrefs.SetString("ZidoviDnevnaNew" + i, "aaa"); }
                if (kupljeniZidoviDnevna[i] == 1) { PlayerPrefs.SetString("ZidoviDnevna" + i, "aaa"); }
            }
            for (int i = 0; i < kupljeniPodoviDnevna.Length; i++)
            {
                if (pregledaoPodoveDnevna[i] == 1) { PlayerPrefs.SetString("PodoviDnevnaNew" + i, "aaa"); }
                if (kupljeniPodoviDnevna[i] == 1) { PlayerPrefs.SetString("PodoviDnevna" + i, "aaa"); }
            }
            for (int i = 0; i < kupljeniTepisiDnevna.Length; i++)
            {
                if (pregledaoTepiheDnevna[i] == 1) { PlayerPrefs.SetString("TepisiDnevnaNew" + i, "aaa"); }
                if (kupljeniTepisiDnevna[i] == 1) { PlayerPrefs.SetString("TepisiDnevna" + i, "aaa"); }
            }

            for (int i = 0; i < kupljeneKonzoleGames.Length; i++)
            {
                if (pregledaoKonzoleGames[i] == 1) { PlayerPrefs.SetString("KonzolaGamesNew" + i, "aaa"); }
                if (kupljeneKonzoleGames[i] == 1) { PlayerPrefs.SetString("KonzoleGames" + i, "aaa"); }
            }
            for (int i = 0; i < kupljeneKonzoleVezbanje.Length; i++)
            {
                if (pregledaoKonzoleVezbanje[i] == 1) { PlayerPrefs.SetString("KonzolaVezbanjeNew" + i, "aaa"); }
                if (kupljeneKonzoleVezbanje[i] == 1) { PlayerPrefs.SetString("KonzoleVezbanje" + i, "aaa"); }
            }


            //-------KUHINJA--------------
            PlayerPrefs.SetInt("SelektovanZidKuhinja", BrojIzabranZidKuhinja);
            // Kitchen selections are restored as stored, mirroring the reads in Setuj_Podatke.
            PlayerPrefs.SetInt("SelektovanStoKuhinja", BrojIzabranSto);
            PlayerPrefs.SetInt("SelektovanFriziderKuhinja", BrojIzabranFrizider);
            PlayerPrefs.SetInt("SelektovanProzorKuhinja", BrojIzabranProzor);
            for (int i = 0; i < kupljeniZidoviKuhinja.Length; i++)
            {
                if (pregledaoZidoveKuhinja[i] == 1) { PlayerPrefs.SetString("ZidoviKuhinjaNew" + i, "aaa"); }
                if (kupljeniZidoviKuhinja[i] == 1) { PlayerPrefs.SetString("ZidoviKuhinja" + i, "aaa"); }
            }
            for (int i = 0; i < kupljeniStoloviKuhinja.Length; i++)
            {
                if (pregledaoStolove[i] == 1) { PlayerPrefs.SetString("StoloviKuhinjaNew" + i, "aaa"); }
                if (kupljeniStoloviKuhinja[i] == 1) { PlayerPrefs.SetString("StoloviKuhinja" + i, "aaa"); }
            }
            for (int i = 0; i < kupljeniFrizideri.Length; i++)
            {
                if (pregledaoFrizidere[i] == 1) { PlayerPrefs.SetString("FrizideriKuhinjaNew" + i, "aaa"); }
                if (kupljeniFrizideri[i] == 1) { PlayerPrefs.SetString("FrizideriKuhinja" + i, "aaa"); }
            }
            for (int i = 0; i < kupljeniProzori.Length; i++)
            {
                if (pregledaoProzore[i] == 1) { PlayerPrefs.SetString("ProzoriKuhinjaNew" + i, "aaa"); }
                if (kupljeniProzori[i] == 1) { PlayerPrefs.SetString("ProzoriKuhinja" + i, "aaa"); }
            }
            //------------------

            //-------KUPATILO--------------
            PlayerPrefs.SetInt("SelektovanZidKupatilo", BrojIzabranZidKupatilo);
            // Bathroom selections are restored as stored.
            PlayerPrefs.SetInt("SelektovanPodKupatilo", BrojIzabranPodKupatilo);
            PlayerPrefs.SetInt("SelektovanTepihKupatilo", BrojIzabranTepihKupatilo);
            PlayerPrefs.SetInt("SelektovanaZavesaKupatilo", BrojIzabranaZavesaKupatilo);
            PlayerPrefs.SetInt("SelektovanOgledaloKupatilo", BrojIzabranOgledaloKupatilo);
            for (int i = 0; i < kupljeniZidoviKupatilo.Length; i++)
            {
                if (pregledaoZidoveKupatilo[i] == 1) { PlayerPrefs.SetString("ZidoviKupatiloNew" + i, "aaa"); }
                if (kupljeniZidoviKupatilo[i] == 1) { PlayerPrefs.SetString("ZidoviKupatilo" + i, "aaa"); }
            }
            for (int i = 0; i < kupljeniPodoviKupatilo.Length; i++)
            {
                if (pregledaoPodoveKupatilo[i] == 1) { PlayerPrefs.SetString("PodoviKupatiloNew" + i, "aaa"); }
                if (kupljeniPodoviKupatilo[i] == 1) { PlayerPrefs.SetString("PodoviKupatilo" + i, "aaa"); }
            }
            for (int i = 0; i < kupljeniTepisiKupatilo.Length; i++)
            {
                if (pregledaoTepiheKupatilo[i] == 1) { PlayerPrefs.SetString("TepisiKupatiloNew" + i, "aaa"); }
                if (kupljeniTepisiKupatilo[i] == 1) { PlayerPrefs.SetString("TepisiKupatilo" + i, "aaa"); }
            }
            for (int i = 0; i < kupljenaZavesaKupatilo.Length; i++)
            {
                if (pregledaoZaveseKupatilo[i] == 1) { PlayerPrefs.SetString("ZavesaKupatiloNew" + i, "aaa"); }
                if (kupljenaZavesaKupatilo[i] == 1) { PlayerPrefs.SetString("ZavesaKupatilo" + i, "aaa"); }
            }
            for (int i = 0; i < kupljenaOgledalaKupatilo.Length; i++)
            {
                if (pregledaoOgledalaKupatilo[i] == 1) { PlayerPrefs.SetString("OgledalaKupatiloNew" + i, "aaa"); }
                // The bought key stem here is OgledaloKupatilo, which matches the HasKey check in
                // Setuj_Podatke.
                if (kupljenaOgledalaKupatilo[i] == 1) { PlayerPrefs.SetString("OgledaloKupatilo" + i, "aaa"); }
            }
            //------------------

            //-----------SPAVACA SOBA-----
            PlayerPrefs.SetInt("SelektovanZidSpavaca", BrojIzabranZidSpavaca);
            // Bedroom selections are restored as stored.
            PlayerPrefs.SetInt("SelektovanaPosteljina", BrojIzabranaPosteljina);
            PlayerPrefs.SetInt("SelektovanaLampa", BrojIzabranaLampa);
            PlayerPrefs.SetInt("SelektovanKrevet", BrojIzabranKrevet);
            for (int i = 0; i < kupljeniZidoviSpavaca.Length; i++)
            {
                if (pregledaoZidoveSpavaca[i] == 1) { PlayerPrefs.SetString("ZidoviSpavacaNew" + i, "aaa"); }
                if (kupljeniZidoviSpavaca[i] == 1) { PlayerPrefs.SetString("ZidoviSpavaca" + i, "aaa"); }
            }
            for (int i = 0; i < kupljenePosteljine.Length; i++)
            {
                if (pregledaoPosteljine[i] == 1) { PlayerPrefs.SetString("PosteljinaSpavacaNew" + i, "aaa"); }
                if (kupljenePosteljine[i] == 1) { PlayerPrefs.SetString("PosteljinaSpavaca" + i, "aaa"); }
            }
            for (int i = 0; i < kupljeneLampe.Length; i++)
            {
                if (pregledaoLampe[i] == 1) { PlayerPrefs.SetString("LampeSpavacaNew" + i, "aaa"); }
                if (kupljeneLampe[i] == 1) { PlayerPrefs.SetString("LampeSpavaca" + i, "aaa"); }
            }
            for (int i = 0; i < kupljeniKreveti.Length; i++)
            {
                if (pregledaoKrevete[i] == 1) { PlayerPrefs.SetString("KrevetSpavacaNew" + i, "aaa"); }
                if (kupljeniKreveti[i] == 1) { PlayerPrefs.SetString("KrevetSpavaca" + i, "aaa"); }
            }
            //-----------------------


            PlayerPrefs.SetInt("kojeKape", BrojIzabranaKapa);
            // A -1 from the snapshot is written as -1, matching the default Setuj_Podatke used for
            // hat, glasses and outfit.
            PlayerPrefs.SetInt("kojeOko", BrojIzabraneOci);
            PlayerPrefs.SetInt("KojeNaocare", BrojIzabraneNaocare);
            PlayerPrefs.SetInt("kojeOdelo", BrojIzabranOutfit);
            PlayerPrefs.SetInt("kojiSkin", BrojIzabranSkin);
            for (int i = 0; i < kupljeneKape.Length; i++)
            {
                if (pregledaoKape[i] == 1) { PlayerPrefs.SetString("KapeNoveNew" + i, "aaa"); }
                if (kupljeneKape[i] == 1) { PlayerPrefs.SetString("KapeNove" + i, "aaa"); }
            }
            for (int i = 0; i < kupljeneOci.Length; i++)
            {
                if (pregledaoOci[i] == 1) { PlayerPrefs.SetString("OciNoveNew" + i, "aaa"); }
                if (kupljeneOci[i] == 1) { PlayerPrefs.SetString("OciNove" + i, "aaa"); }
            }
            for (int i = 0; i < kupljeneNaocare.Length; i++)
            {
                if (pregledaoNaocare[i] == 1) { PlayerPrefs.SetString("NaocareNoveNew" + i, "aaa"); }
                if (kupljeneNaocare[i] == 1) { PlayerPrefs.SetString("NaocareNove" + i, "aaa"); }
            }
            for (int i = 0; i < kupljeniOutfiti.Length; i++)
            {
                if (pregledaoOutfite[i] == 1) { PlayerPrefs.SetString("OdelaNoviNew" + i, "aaa"); }
                if (kupljeniOutfiti[i] == 1) { PlayerPrefs.SetString("OdelaNovi" + i, "aaa"); }
            }
            for (int i = 0; i < kupljeniSkinovi.Length; i++)
            {
                if (pregledaoSkinove[i] == 1) { PlayerPrefs.SetString("SkinNoviNew" + i, "aaa"); }
                if (kupljeniSkinovi[i] == 1) { PlayerPrefs.SetString("SkinNovi" + i, "aaa"); }
            }
            //--------------------

            PlayerPrefs.SetInt("Score", ScoreZaSmash);
            // Each score goes back to the same key it was read from.
            PlayerPrefs.SetInt("HighScoreFlappy", SkorZaFlappy);
            PlayerPrefs.SetInt("score", ScoreZaSpikes);
            PlayerPrefs.SetInt("highscoreZmija", SkorZaSnake);
            PlayerPrefs.SetInt("HighScoreWatch", ScoreZaWatchOut);
            PlayerPrefs.SetInt("PoeniBroj", ScoreZaJump);
            PlayerPrefs.SetInt("ScoreMajmuni", ScoreZaCatchtheFood);



            // The same array is also stored under this second key in addition to the key
            // Setuj_Podatke reads back.
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks", kolicinaNamirnicaPotions);//cetiri niza sa brojem slozenih za 4 vrste flasica
            for (int i = 0; i < kolicinaNamirnicaPotions.Length; i++)
            { Debug.Log("kolicinaNamirnicaPotions" + i + " : " + kolicinaNamirnicaPotions[i]); }
            // This key is the one Setuj_Podatke reads, so it carries the array on the next
            // snapshot.
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);//cetiri niza sa brojem slozenih za 4 vrste flasica

            // On is written as 1 and off as 2, matching the reading rule where only 1 or a missing
            // key means on.
            if (muzika)
            {
                PlayerPrefs.SetInt("MuzikaOn", 1);
            }
            else
            {
                PlayerPrefs.SetInt("MuzikaOn", 2);
            }
            if (widget)
            {
                PlayerPrefs.SetInt("WidgetOn", 1);
            }
            else
            {
                PlayerPrefs.SetInt("WidgetOn", 2);
            }
            if (notif)
            {
                PlayerPrefs.SetInt("NotificationOn", 1);
            }
            else
            {
                PlayerPrefs.SetInt("NotificationOn", 2);
            }

            // Also copied into static fields of other classes, so their in-memory state matches
            // the restored prefs.
            SettingsEkran.muzika = muzika;
            SettingsEkran.widget = widget;
            Komunikacija.notifDozvojene = notif;

            // Unlike item keys, this key is deleted when the flag is false.
            if (PresaoTutorijal) { PlayerPrefs.SetString("PrikazaoRewardPosleTutorijala", "aaa"); } else { PlayerPrefs.DeleteKey("PrikazaoRewardPosleTutorijala"); }


            // The minigame play counters are restored under the keys they were read from.
            PlayerPrefs.SetInt("brojWatchOut", brojWatchOut);
            PlayerPrefs.SetInt("brojJump", brojJump);
            PlayerPrefs.SetInt("brojSpikes", brojSpikes);
            PlayerPrefs.SetInt("brojSnake", brojSnake);
            PlayerPrefs.SetInt("brojCatchFood", brojCatchFood);

            // Every social key is either set or deleted, so after a restore PlayerPrefs mirror the
            // snapshot exactly for these flags.
            if (zapratio_vk) { PlayerPrefs.SetString("vk", "aaa"); } else { PlayerPrefs.DeleteKey("vk"); }
            if (subscribovaoYouTube) { PlayerPrefs.SetString("youtube", "aaa"); } else { PlayerPrefs.DeleteKey("youtube"); }
            if (lajkovao) { PlayerPrefs.SetString("LikeCompany", "aaa"); } else { PlayerPrefs.DeleteKey("LikeCompany"); }
            if (lajkovao_2) { PlayerPrefs.SetString("LikeGame", "aaa"); } else { PlayerPrefs.DeleteKey("LikeGame"); }
            if (inviteovao) { PlayerPrefs.SetString("Invite", "aaa"); } else { PlayerPrefs.DeleteKey("Invite"); }
            if (shareovao) { PlayerPrefs.SetString("Share", "aaa"); } else { PlayerPrefs.DeleteKey("Share"); }
            if (zapratio) { PlayerPrefs.SetString("FollowOnTwitter", "aaa"); } else { PlayerPrefs.DeleteKey("FollowOnTwitter"); }
            if (tvitovao) { PlayerPrefs.SetString("Tweet", "aaa"); } else { PlayerPrefs.DeleteKey("Tweet"); }

            // Restores the invite counter read from brojacInvajtova.
            PlayerPrefs.SetInt("brojacInvajtova", brojInvite);

            // Energy values are written back under the keys read in Setuj_Podatke, whose defaults
            // were 50, 45, 35 and 85.
            PlayerPrefs.SetInt("EnergijaSobaIgra", energijaDnevnaSoba);
            PlayerPrefs.SetInt("EnergijaKuhinja", energijaKuhinjaSoba);
            PlayerPrefs.SetInt("EnergijaKupatilo", energijaKupatiloSoba);
            PlayerPrefs.SetInt("EnergijaSpavacaSoba", energijaSpavacaSoba);

            // The cleanliness and health values are restored as stored, with no range checks.
            PlayerPrefs.SetInt("trenutnaVrednostCistoce", trenutnaVrednostCistoce);
            PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
            PlayerPrefs.SetInt("trenutnaVrednostZdravlja", trenutnaVrednostZdravlja);

            // These five keys are set on every restore whatever the snapshot holds, so after any
            // load they are all present.
            PlayerPrefs.SetString("minigamesposletut", "sss");
            PlayerPrefs.SetString("ZavrsioTeretanu", "sss");
            PlayerPrefs.SetString("bubbleteranavezba", "sss");
            PlayerPrefs.SetString("PrviPutVezba", "sss");
            PlayerPrefs.SetString("rukaCloseTeretana", "sss");


            // If a settings screen object is in the scene, it is told to refresh after the prefs
            // and static settings above are updated. This is the last step, so the refresh sees
            // every restored value.
            if (GameObject.Find("0SettingsEkran") != null)
            {
                GameObject.Find("0SettingsEkran").SendMessage("OsveziPosleLoad");
            }




        }
    }

}
