/*
 * Connects the game to Google Play Games for sign-in, achievements, leaderboards and cloud saves.
 * Start keeps the object alive across scenes, activates the platform with saved games enabled, and
 * signs in again silently when a PlayerPrefs flag from an earlier sign-in exists. Sign-in results
 * go through LogovanCallback/LogovanJe or NijeLogovan, which notify a settings screen found by
 * name and then ask the cloud whether saves exist. Saving and loading both pass through
 * SavedGameSelected and SavedGameOpened, where the mSaving flag, set beforehand, decides whether
 * the opened slot is written from SaveGame.control or read back into it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class GPlaySkripta : MonoBehaviour
{
    /// <summary>
    /// Has as many members as LeaderBoardIds has entries, so casting a member to int gives an index
    /// that PublishScore and ShowLeaderBoard accept.
    /// </summary>
    public enum leaderboards { Smash, Flappy, Spikes, Snakes, WatchOut, JumpOut, Majmuni, TapTheColor }
    /// <summary>
    /// Receives OnemoguciResume before each sign-in, save, load or platform UI; every use is
    /// null-checked, so leaving it unassigned only skips that call.
    /// </summary>
    public Komunikacija kom;
    /// <summary>
    /// Set true only after a successful authenticate and cleared by IzlogujSe; scores,
    /// achievements, autosaves and SettingsProvera's fetch all check it rather than the platform's
    /// own state.
    /// </summary>
    private bool Logovan = false;
    /// <summary>
    /// When true, the next LogovanJe fetches the cloud save list once for the login dialog and
    /// clears the flag.
    /// </summary>
    public bool loadujIgruPoLoginu = false;

    public Transform LogintoSaveloadgame;


    private bool loguje_se = false;
    /// <summary>
    /// Indexed by leaderBoardID in PublishScore and ShowLeaderBoard; any index outside 0 to 7
    /// throws IndexOutOfRangeException.
    /// </summary>
    private string[] LeaderBoardIds = new string[]
	{
		"CgkI1cCuwLANEAIQAQ",//1-level_1
        "CgkI1cCuwLANEAIQAg",//2-level_2
        "CgkI1cCuwLANEAIQAw",//3-level_3
        "CgkI1cCuwLANEAIQBA",//4-level_4
        "CgkI1cCuwLANEAIQBQ",//5-level_5
        "CgkI1cCuwLANEAIQBg",//6-level_6
        "CgkI1cCuwLANEAIQBw",//7-level_7
        "CgkI1cCuwLANEAIQOw",//8-Ukupan_score
	};
    /// <summary>
    /// Indexed by ach in OtkljucajAch, so the position of each entry is the number callers pass;
    /// reordering entries changes which achievement each number reports.
    /// </summary>
    private string[] AchIDs = new string[]
    {
        "CgkI1cCuwLANEAIQCA",//KRECANJE
        "CgkI1cCuwLANEAIQCQ",//SKOK
        "CgkI1cCuwLANEAIQCg",//SKLJANJE
        "CgkI1cCuwLANEAIQCw",//TRANSFORMACIJE
        "CgkI1cCuwLANEAIQDA",//KONACNI_RESULTAT

        "CgkI1cCuwLANEAIQDg",//1-LEV_10
        "CgkI1cCuwLANEAIQDw",//1-LEV_11
        "CgkI1cCuwLANEAIQEA",//1-LEV_12
        "CgkI1cCuwLANEAIQEQ",//1-LEV_13
        "CgkI1cCuwLANEAIQEg",//1-LEV_14
        "CgkI1cCuwLANEAIQEw",//1-LEV_15
        "CgkI1cCuwLANEAIQFA",//1-LEV_16
        "CgkI1cCuwLANEAIQFQ",//1-LEV_17
        "CgkI1cCuwLANEAIQFg",//1-LEV_18
        "CgkI1cCuwLANEAIQFw",//1-LEV_19
        "CgkI1cCuwLANEAIQGA",//1-LEV_20
        "CgkI1cCuwLANEAIQGQ",//1-LEV_21
        "CgkI1cCuwLANEAIQGg",//1-LEV_22
        "CgkI1cCuwLANEAIQGw",//1-LEV_23
        "CgkI1cCuwLANEAIQHA",//1-LEV_24

        "CgkI1cCuwLANEAIQHg",//3-LEV_26
        "CgkI1cCuwLANEAIQHw",//3-LEV_27
        "CgkI1cCuwLANEAIQIA",//3-LEV_28
        "CgkI1cCuwLANEAIQIQ",//3-LEV_29
        "CgkI1cCuwLANEAIQIg",//3-LEV_30
        "CgkI1cCuwLANEAIQKA",//3-LEV_36
        "CgkI1cCuwLANEAIQKQ",//3-LEV_37
        "CgkI1cCuwLANEAIQKw",//4-LEV_39
        "CgkI1cCuwLANEAIQLg",//4-LEV_42
        "CgkI1cCuwLANEAIQLw",//4-LEV_43
        "CgkI1cCuwLANEAIQMQ",//4-LEV_45
        "CgkI1cCuwLANEAIQMg",
        "CgkI1cCuwLANEAIQHQ",//3-LEV_25
        "CgkI1cCuwLANEAIQJQ",//3-LEV_33
        "CgkI1cCuwLANEAIQKg",//3-LEV_38
        "CgkI1cCuwLANEAIQMA",//4-LEV_44
        "CgkI1cCuwLANEAIQNg",
        "CgkI1cCuwLANEAIQOg",
        "CgkI1cCuwLANEAIQOQ",
        "CgkI1cCuwLANEAIQOA",
        "CgkI1cCuwLANEAIQLA",//4-LEV_40
        "CgkI1cCuwLANEAIQLQ",//4-LEV_41
        "CgkI1cCuwLANEAIQNA",
        "CgkI1cCuwLANEAIQNQ",
        "CgkI1cCuwLANEAIQNw",
        "CgkI1cCuwLANEAIQIw",//3-LEV_31
        "CgkI1cCuwLANEAIQJA",//3-LEV_32
        "CgkI1cCuwLANEAIQJg",//3-LEV_34
        "CgkI1cCuwLANEAIQJw",//3-LEV_35
        "CgkI1cCuwLANEAIQMw",
    };

	/// <summary>
	/// Slot name used by AutoSave and for the description prefix; a cloud load replaces it with the
	/// loaded slot's filename, so later autosaves go to that slot.
	/// </summary>
	private string mAutoSaveName = "Autosave";
	/// <summary>
	/// Static, so its value outlives scene reloads; ProcessCloudData and Restartuj set it false
	/// before showing a loader.
	/// </summary>
	public static bool mozeDisable = true;	 //ovo ne sme da se resetuje nigde !!!!!!!



	public GameObject LoaderGoogle;
	public GameObject LoaderGoogleGlavna;

	/// <summary>
	/// Chooses the direction in SavedGameSelected and SavedGameOpened: SaveToCloud sets it true,
	/// LoadFromCloud sets it false, each before the asynchronous platform call.
	/// </summary>
	private bool mSaving;


	void Start()
	{
        // Keeps this single object, with its sign-in state, alive when scenes change.
        DontDestroyOnLoad(gameObject);     
        if (Logovan || loguje_se)
		{
			Debug.LogWarning("Ignoring repeated call to Authenticate().");
			return;
		}
		
		// Select the Google Play Games platform as our social platform implementation
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
		.EnableSavedGames()
		.Build();
		
		// Inicijalizacija PlayGames sa podesavanjima
		PlayGamesPlatform.InitializeInstance(config);
		//		 Opciono-> Okida vise loga
		PlayGamesPlatform.DebugLogEnabled = true;
		// Logovanje u GPlaySevise
		PlayGamesPlatform.Activate();

        // The key is written only after a successful sign-in and removed by IzlogujSe, so a player
        // who signed out is not prompted on the next launch; false means no save follows the
        // sign-in.
        if (PlayerPrefs.HasKey("LogovanSaGoogle"))
        {
            LogujSe(false);
        }
        
	}
	
	//if is logged
	public bool JelLogovan()
	{
		// Reads the platform's state, not Logovan, so it can be true while Logovan is still false;
		// ProveraLogovanjaKorutina polls this.
		return Social.localUser.authenticated;
	}


    //								//
    //	Sign In - Sign Out - Up		//
    //								//
    public void ProveriSignIn()
    {
        // Either branch already ends in SettingsProvera, so the call below asks for the save list
        // once more.
        if (JelLogovan())
        {
            LogovanJe();
        }
        else
        {
            NijeLogovan();
        } 
        SettingsProvera();
    }
	private void LogovanJe()
	{
      

		// The fetch goes straight to the platform and does not check Logovan, so it runs even
		// before LogovanCallback sets that flag.
		if (loadujIgruPoLoginu)
		{		
			loadujIgruPoLoginu = false;		
			//osvezice stanja continued botuna
			((GooglePlayGames.PlayGamesPlatform)Social.Active).SavedGame.FetchAllSavedGames(GooglePlayGames.BasicApi.DataSource.ReadNetworkOnly
				, this.FetchCallback);
			
		}
		
		//if sam negde na pauzi posto se pogasi logovanje se desi
		if (GameObject.Find("0SettingsEkran") != null)
		{
			// SendMessage calls ProverioGoogle on the settings screen with the string "logovan";
			// the screen is looked up by name, so renaming that object silently stops the message.
			GameObject.Find("0SettingsEkran").SendMessage("ProverioGoogle","logovan");
			
		}
		SettingsProvera();
	}
	
	private void NijeLogovan()
	{
        
            if (GameObject.Find("0SettingsEkran") != null)
            {
                GameObject.Find("0SettingsEkran").SendMessage("ProverioGoogle", "nijelogovan");
            }
            SettingsProvera();
    }

	// Hands the fetch made on a sign-in from the login dialog to that dialog: the load prompt when the cloud holds saves, else its error dialog.
	void FetchCallback(GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus status, List<ISavedGameMetadata> game)
	{
		LoginDijalogGoogleGameServices login = FindObjectOfType<LoginDijalogGoogleGameServices>();
		if (login == null) return;
		if (status == GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus.Success && game.Count > 0)
			login.ImaLoadIgre();
		else
			login.GreskaKodLogovanja();
	}

	private void ImaSaveove(bool imasaveove)
	{
		// Only in the scene with build index 1 is the settings screen told; in any other scene the
		// result is dropped.
		if(Application.loadedLevel == 1)
		{
			Debug.Log("Application.loadedLevel == 1 GPlaySkripta -> imasaveove : "+ imasaveove);
			
			if ( GameObject.Find("0SettingsEkran") != null)
			{
				GameObject.Find("0SettingsEkran").transform.GetComponent<SettingsEkran>().ImaSaveove(imasaveove);
			}
		}
	}

	void FetchCallback2(GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus status, List<ISavedGameMetadata> game)
	{
		// Any status other than Success is treated the same as an empty list, so the settings
		// screen sees no saves.
		if(status == GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus.Success)
		{
			if(game.Count > 0)
			{				
				ImaSaveove(true);
			}
			else
			{				
				ImaSaveove(false);
			}
		}
		else
		{			
			ImaSaveove(false);
		}
	}
	
	//proverava da li postoji save
	public void SettingsProvera()
	{
		// Without Logovan no network call is made and the screen is told there are no saves.
		if(Logovan)
		{
			Debug.Log("Settings provera");
			
			((GooglePlayGames.PlayGamesPlatform)Social.Active).SavedGame.FetchAllSavedGames(GooglePlayGames.BasicApi.DataSource.ReadNetworkOnly
				, this.FetchCallback2);			
		}
		else
		{
			Debug.Log("Settings provera -> nije logovan -> nema saveove");
			this.ImaSaveove(false);
		}
	}
	
	
	/// <summary>
	/// Deleting the key stops Start from signing in automatically on the next launch.
	/// </summary>
	public void IzlogujSe()
	{
		Logovan = false;
		PlayerPrefs.DeleteKey("LogovanSaGoogle");
		((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();	
		Debug.Log("izlogovao se");
	}
	
	/// <summary>
	/// With save true, a successful sign-in continues into _SaveToCloud, which opens the save
	/// picker.
	/// </summary>
	public void LogujSe(bool save)
	{
		Debug.Log("krece logovanje");

        if (kom != null)
        {
            kom.OnemoguciResume();
        }

        if ( !Social.localUser.authenticated )
		{
            // Authenticate completes asynchronously; the lambda runs later, so code after this
            // call must not assume the player is signed in.
            Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                    LogovanCallback();
                    if (save)
                    {
                        _SaveToCloud();
                    }
                    
                }
                else
                {
                    Debug.Log("greska u logovanju");
                    loguje_se = false;
                    NijeLogovan();

                    //pravimo cakanje za novo logovanje
                    StartCoroutine(ProveraLogovanjaKorutina());

                }
            });

        }
    
        else
		{
			//ovo se mozda nece pozvati ali zbog svakog slucaja
			Logovan = true;
			// Already signed in: the same steps as LogovanCallback run here directly, without
			// waiting for a callback.
			LogovanJe();
			Debug.Log("logovao se konacno");
   
            if (kom != null)
            {
                kom.OnemoguciResume();
            }

            PlayerPrefs.SetString("LogovanSaGoogle","aaa");
			loguje_se = false;
			if (save)
			{
				_SaveToCloud();
			}
		}
	}

    /// <summary>
    /// Polls up to 10 times at 0.5 s intervals, about 5 seconds in all; each failed poll calls
    /// NijeLogovan, which notifies the settings screen and refreshes the save check, and the first
    /// successful poll calls LogovanCallback and stops.
    /// </summary>
    IEnumerator ProveraLogovanjaKorutina()
    {
        int i = 0;
        while (i < 10)
        {
            if (!JelLogovan())
            {
                NijeLogovan();
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                LogovanCallback();
                yield return null;
                break;
            }
            i++;
        }
    }

    //Callback od prvog logovanja
    private void LogovanCallback()
    {
        // LogovanJe runs before Logovan becomes true, so its SettingsProvera reports no saves; the
        // SettingsProvera at the end then fetches the real list.
        LogovanJe();
        Debug.Log("logovao se konacno");
        Logovan = true;
        PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
        Debug.Log("logovao se");
        loguje_se = false;
        SettingsProvera();
    }
	
	/// <summary>
	/// Unity's Social.ReportProgress takes a percentage, so passing 100.0 reports the achievement
	/// complete; when not signed in nothing is sent or queued, and the result is ignored.
	/// </summary>
	public void OtkljucajAch(int ach,double progres)
	{
		Debug.Log("PozivaFunkciju Otkljucavam ACH " + ach);
		if (Logovan)
		{
			Debug.Log("Ako je logovan Otkljucavam ACH " + ach);
			Social.ReportProgress (AchIDs [ach], progres, (bool success) => {});
		}
	}
	
	public void PrikaziAchivmente()
	{
		if(Logovan)
		{
			((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowAchievementsUI();
		}
		else 
		{
			// A failed sign-in here does nothing; a successful one sets Logovan but does not write
			// the LogovanSaGoogle key, so Start will not sign in automatically next launch.
			Social.localUser.Authenticate((bool success) => {
				// handle success or failure
				if(success)
				{
					//za svaki slucaj stavim callback, iako verovatno nece biti potreban
					if (kom != null) kom.OnemoguciResume();
					Logovan = true;
					((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowAchievementsUI();
				}
			});
		}
		Debug.Log(" Prikazuje se Achivmente ");
	}
	
	//Slanje scora u GPlay
	public void PublishScore(int leaderBoardID,int Score)
	{
		// Scores reported while not signed in are dropped, not stored for later.
		Debug.Log("GP Publish Score id:" + leaderBoardID + " Score:" + Score );
		if(Logovan)
		{	
			Social.ReportScore(Score, LeaderBoardIds[leaderBoardID], (bool success) => {
				Debug.Log("-------Logovan Sam i saljem skor success: " + success);
			} );
		}
	}
	
	//Prikazivanje LeaderBoarda
	public void ShowLeaderBoard(int leaderBoardID)
	{

        Debug.Log("PrikaziLeaderBoard za igricu " + leaderBoardID +" Logovan je: " + Logovan );
		if (kom != null) kom.OnemoguciResume();
		if(Logovan)
		{
			((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderBoardIds[leaderBoardID]);
		}
		else 
		{
			// Same pattern as PrikaziAchivmente: the leaderboard opens only after a successful
			// sign-in, and failure is silent.
			Social.localUser.Authenticate((bool success) => {
				// handle success or failure
				if(success)
				{
					if (kom != null) kom.OnemoguciResume();
					Logovan = true;
					((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderBoardIds[leaderBoardID]);
				}
			});
		}

	}



	public void _SaveToCloud(){
        if (kom != null)
        {
            kom.OnemoguciResume();
        }
        // Passing null makes SaveToCloud open the slot picker instead of writing the autosave
        // slot.
        SaveToCloud(null); 
	}
	public void _LoadFromCloud(){
        if (kom != null)
        {
            kom.OnemoguciResume();
        }
        LoadFromCloud(); 
	}
	
	public void AutoSave(){
		// Writes to the mAutoSaveName slot directly with no UI; does nothing unless signed in.
		if(Logovan){	SaveToCloud(mAutoSaveName);	}	
	}

    private void ProcessCloudData(byte[] cloudData)
    {
        // Null arrives when the opened slot holds no data yet; the local game state is then left
        // untouched.
        if (cloudData == null)
        {
            Debug.Log("No data saved to the cloud yet...");
            return;
        }

        Debug.Log("Decoding cloud data from bytes. cloudData lenght = " + cloudData.Length);

        // The bytes replace the player data in SaveGame.control; a loader is then shown so the
        // game restarts with that data.
        SaveGame.control.SetPlayerData(cloudData);

        Debug.Log("Merging with existing game progress.");

        
        mozeDisable = false;
            if (Application.loadedLevel == 1)
            {
                // In scene 1 a new loader is created once, guarded by instaciraj; in other scenes
                // the existing LoaderGoogle object is activated.
                if (!instaciraj)
                {
                    instaciraj = true;
                    InstancirajLoaderGlavnaScena();
                }
            }
            else
            {
                LoaderGoogle.SetActive(true);
            }
        

    }


    /// <summary>
    /// Stays true after the first loader in scene 1 until OmoguciNoviLoader clears it; until then
    /// later loads or restarts there show no loader.
    /// </summary>
    bool instaciraj = false;
    void InstancirajLoaderGlavnaScena()
    {
        GameObject loader = (GameObject)Instantiate(LoaderGoogleGlavna, new Vector3(0f, 0f, 0f), Quaternion.identity);
        // Parenting to this persistent object keeps the loader alive if the scene changes; its
        // position is set after parenting.
        loader.transform.parent = gameObject.transform;
        loader.transform.position = new Vector3(100f, 1.75f, 0f);
        loader.SetActive(true);
    }

    public void OmoguciNoviLoader()
    {
        instaciraj = false;
    }


    public void Restartuj()
    {
        // Shows the same loader as ProcessCloudData but applies no cloud data first.
        Debug.Log("******************** Restartujem Scenu **************************");

        mozeDisable = false;
            if(Application.loadedLevel == 1)
                     {
                         if (!instaciraj)
                         {
                             instaciraj = true;
                             InstancirajLoaderGlavnaScena();
                         }
                     }
                     else 
                     {
                         LoaderGoogle.SetActive(true);
                     }
        

	}
	
	// Ucitava igru iz cloud-a
    public void LoadFromCloud()
	{

		Debug.Log("Loading game progress from the cloud.");
		// Must be false before the picker opens so SavedGameOpened reads the slot instead of
		// writing it; the picker lists at most one save, offers no new slot, and allows deleting.
		mSaving = false;

        ((GooglePlayGames.PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Select saved game to load",1, false, true, SavedGameSelected);
	}

	// Upisuje igru u cloud
	private void SaveToCloud(string filename)
	{
		
		if(Logovan)
		{
			Debug.Log("Saving progress to the cloud...");
			mSaving = true;
			
			// Null opens a picker of up to four slots with a create-new option; a name opens that
			// slot directly, keeping the version with the longest play time when copies conflict.
			if (filename == null)
			{
                ((GooglePlayGames.PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Save game progress", 4, true, true, SavedGameSelected);
			}
			else
			{
				((GooglePlayGames.PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(filename, GooglePlayGames.BasicApi.DataSource.ReadCacheOrNetwork,
					GooglePlayGames.BasicApi.SavedGame.ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);
			}
		}
	}
	
	public void SavedGameSelected(GooglePlayGames.BasicApi.SavedGame.SelectUIStatus status,GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata game)
	{
		if (status == GooglePlayGames.BasicApi.SavedGame.SelectUIStatus.SavedGameSelected)
		{
			// handle selected game save
			string filename = game.Filename;
			Debug.Log("opening saved game:  " + game);

			if (mSaving)
			{
				// Choosing create-new leaves the filename empty, so a name is built from "save"
				// and the current time's binary value; a load keeps the name as it is.
				if (filename == null || filename.Length == 0)
				{
					filename = "save" + DateTime.Now.ToBinary();
				}
			}
			
			
			((GooglePlayGames.PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(filename,
				GooglePlayGames.BasicApi.DataSource.ReadCacheOrNetwork,
				GooglePlayGames.BasicApi.SavedGame.ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);

		}
		else
		{
			Debug.LogWarning("Error selecting save game: " + status);
		}
	}
	
	

	public byte[] GetBytes(string str)
	{
		// Copies the raw UTF-16 code units, two bytes per char: "ab" gives 4 bytes; GetString
		// reverses this.
		byte[] bytes = new byte[str.Length * sizeof(char)];
		System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
		return bytes;
	}
	
	public string GetString(byte[] bytes)
	{
		// Expects an even length: for 5 bytes the buffer holds 2 chars (4 bytes), and BlockCopy
		// throws because 5 bytes do not fit.
		char[] chars = new char[bytes.Length / sizeof(char)];
		System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
		return new string(chars);
	}

	public void SavedGameOpened(GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus status, GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata game)
	{
		if(status == GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus.Success)
		{
			
			// mSaving was set before the picker or direct open, so this callback knows whether to
			// write or read.
			if (mSaving)
                {
                    byte[] pngData = null;
                    Debug.Log("Saving to " + game);

                    byte[] saveGameData = SaveGame.control.GetPlayerData();
                    string description = string.Empty;

                    if (game.Filename == mAutoSaveName)
                    {
                        // Autosaves get the slot name in front of the level and time, which lets
                        // them be told apart in the platform's save list.
                        description = mAutoSaveName +" Level : " + LevelKontroler.level + " at " + System.DateTime.Now;
                    }
                    else
                    {
                        description = "Level : " + LevelKontroler.level + " at " + System.DateTime.Now;
                    }
                    //TOTAL TIME PLAYED
                    float vreme = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji", 0.0f);
                    // Stored seconds become the slot's play time, e.g. 3725 becomes 1 h 2 min 5 s;
                    // UseLongestPlaytime compares this value when copies conflict.
                    TimeSpan ts = TimeSpan.FromSeconds(vreme);

            SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder();
                    builder = builder
                        .WithUpdatedPlayedTime(ts)
                        .WithUpdatedDescription(description);
                    if (pngData != null)
                    {
                        Debug.Log("Save image of len " + pngData.Length);
                        builder = builder.WithUpdatedPngCoverImage(pngData);
                    }
                    else
                    {
                        Debug.Log("No image avail");
                    }

                    SavedGameMetadataUpdate updatedMetadata = builder.Build();
                    ((GooglePlayGames.PlayGamesPlatform)Social.Active).SavedGame
                    .CommitUpdate(game, updatedMetadata, saveGameData, SavedGameWritten);
                    

                }
                else
                {
                    // Remembering the loaded slot's name sends later autosaves to the slot the
                    // player chose.
                    mAutoSaveName = game.Filename;
                    ((GooglePlayGames.PlayGamesPlatform)Social.Active).SavedGame
                    .ReadBinaryData(game, SavedGameLoaded);
                }

		}
		else
		{
			Debug.LogWarning("Error opening game: " + status );
		}
	}
	
	
	
	
	
	public void SavedGameLoaded(GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus status, byte[] data)
	{
		if(status == GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus.Success)
		{
			Debug.Log("SaveGameLoaded, success=" + status);
			// Data may be null here; ProcessCloudData checks for that.
			ProcessCloudData(data);
		}
		else
		{
			Debug.LogWarning("Error reading game: " + status);
		}
	}
	
	/// <summary>
	/// Only logs the result; a failed write is not retried and the player is not told.
	/// </summary>
	public void SavedGameWritten(GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus status, GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata game)
	{
		if(status == GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus.Success)
		{
			Debug.Log("Game " + game.Description + " written");
		}
		else
		{
			Debug.LogWarning("Error saving game: " + status);
		}
	}


}
