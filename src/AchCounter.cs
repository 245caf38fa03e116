/*
 * Counts player actions, stores each count in PlayerPrefs and asks gplayKontrola to unlock
 * numbered achievements. Start loads every counter from its PlayerPrefs key, defaulting to 0, so
 * it must run before any counting method. If it has not run, the first increment would overwrite a
 * saved count with 1. Each counting method increments its field, saves it at once, then compares
 * the new value with a threshold or a ladder of ranges to pick an achievement index from 0 to 49.
 * One-off methods skip the counter and pass a fixed index. Every unlock goes through OtkljucajAch
 * with the argument 100 and is skipped while gplayKontrola is null.
 */
using UnityEngine;

public class AchCounter : MonoBehaviour {
    /// <summary>
    /// Receiver of all unlock requests; it may be left null, in which case counts still rise and
    /// are saved but no achievement is requested.
    /// </summary>
    public GPlaySkripta gplayKontrola;
    /// <summary>
    /// Per-action counters mirrored in PlayerPrefs; each one is written back right after every
    /// increment, so the stored value never lags the field by more than the current call.
    /// </summary>
    private int brojWatchOut;
    private int brojJump;
    private int brojSpikes;
    private int brojSnake;
    private int brojCatchFood;
    private int brojOpranihZuba;
    private int brojPopijenihEnergyPotions;
    private int brojPopijenihHealthPotions;
    private int brojPopijenihHungryPotions;
    private int brojKupanja;
    private int brojvezbanjaTegova;
    private int brojvezbanjaLoptice;
    private int brojPojedenihHotDoga;
    private int brojPojedenihFrenchFries;
    private int brojPojedenihBanana;
    private int brojPojedenihIceCreams;
    private int brojPojedenihChickens;
    private int brojPojedenihFishes;
    private int brojPojedenihTomatos;
    private int brojPojedenihJuice;
    private int brojPojedenihMilks;

    void Start()
    {
        SYXGameJUCall.GetInstance().logi("AchCounter Start 111： ");
        // Each key string here must match, character for character, the key used by the matching
        // setter, including the capital B on the keys of the tiered counters; a mismatch would
        // make that count restart from 0 on every load.
        brojWatchOut = PlayerPrefs.GetInt("brojWatchOut", 0);
        brojJump = PlayerPrefs.GetInt("brojJump", 0);
        brojSpikes = PlayerPrefs.GetInt("brojSpikes", 0);
        brojSnake = PlayerPrefs.GetInt("brojSnake", 0);
        brojCatchFood = PlayerPrefs.GetInt("brojCatchFood", 0);
        brojOpranihZuba = PlayerPrefs.GetInt("BrojOpranihZuba", 0);
        brojPopijenihEnergyPotions = PlayerPrefs.GetInt("BrojPopijenihEnergy", 0);
        brojPopijenihHealthPotions = PlayerPrefs.GetInt("BrojPopijenihHealth", 0);
        brojPopijenihHungryPotions = PlayerPrefs.GetInt("BrojPopijenihHungry", 0);
        brojKupanja = PlayerPrefs.GetInt("BrojKupanja", 0);
        brojvezbanjaTegova = PlayerPrefs.GetInt("BrojVezbanjaTegovi", 0);
        brojvezbanjaLoptice = PlayerPrefs.GetInt("BrojVezbanjaLoptice", 0);
        brojPojedenihHotDoga = PlayerPrefs.GetInt("brojPojedenihHotDoga", 0);
        brojPojedenihFrenchFries = PlayerPrefs.GetInt("brojPojedenihFrenchFries", 0);
        brojPojedenihBanana = PlayerPrefs.GetInt("brojPojedenihBanana", 0);
        brojPojedenihIceCreams = PlayerPrefs.GetInt("brojPojedenihIceCreams", 0);
        brojPojedenihChickens = PlayerPrefs.GetInt("brojPojedenihChickens", 0);
        brojPojedenihFishes = PlayerPrefs.GetInt("brojPojedenihFishes", 0);
        brojPojedenihTomatos = PlayerPrefs.GetInt("brojPojedenihTomatos", 0);
        brojPojedenihJuice = PlayerPrefs.GetInt("brojPojedenihJuice", 0);
        brojPojedenihMilks = PlayerPrefs.GetInt("brojPojedenihMilks", 0);
    }

    /// <summary>
    /// Requests index 0 only on the call that makes the count exactly 50; from 51 on nothing is
    /// requested, so if gplayKontrola was null on that one call, this method never asks for index 0
    /// again.
    /// </summary>
    public void PovecajWatchOut()
    {
      brojWatchOut++;
      PlayerPrefs.SetInt("brojWatchOut", brojWatchOut);
      if (brojWatchOut == 50)
      {
        int AchInd = 0;
        // The count was already saved above, so a missing gplayKontrola loses only this request,
        // not the progress toward it.
        if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      } 
     }

    /// <summary>
    /// Unlike PovecajWatchOut, this uses &gt;= 50, so every call from the 50th on repeats the
    /// request for index 1; PovecajSpikes, PovecajSnake and PovecajCatchFood follow the same
    /// pattern with indices 2, 3 and 4.
    /// </summary>
    public void PovecajJump()
    {

      brojJump++;
      PlayerPrefs.SetInt("brojJump", brojJump);
      if (brojJump >= 50)
      {
        int AchInd = 1;
        if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
     }

    public void PovecajSpikes()
    {
      brojSpikes++;
      PlayerPrefs.SetInt("brojSpikes", brojSpikes);
      if (brojSpikes >= 50)
      {
        int AchInd = 2;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
     }

    public void PovecajSnake()
    {
      brojSnake++;
      PlayerPrefs.SetInt("brojSnake", brojSnake);
      if (brojSnake >= 50)
      {
        int AchInd = 3;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }

     }

    public void PovecajCatchFood()
    {

      brojCatchFood++;
      PlayerPrefs.SetInt("brojCatchFood", brojCatchFood);
      if (brojCatchFood >= 50)
      {
        int AchInd = 4;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }

     }

    /// <summary>
    /// Maps the new count to one of five tiers of width 10: 10–19 gives index 5, 20–29 index 6, and
    /// so on up to 50–59 index 9; below 10 or from 60 on nothing is requested. Every call inside a
    /// tier repeats that tier's request, so the 25th brushing asks for index 6 again.
    /// </summary>
    public void OpraniZubiPuta()
    {
      brojOpranihZuba++;
      Debug.Log("OpraniZubi10Puta " + brojOpranihZuba);
      PlayerPrefs.SetInt("BrojOpranihZuba", brojOpranihZuba);
      // Only the tier holding the current count is checked, so a count loaded from PlayerPrefs
      // already past a tier never requests that lower tier's index here.
      if (brojOpranihZuba >= 10 && brojOpranihZuba < 20)
      {
        int AchInd = 5;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
      else
      {
        if (brojOpranihZuba >= 20 && brojOpranihZuba < 30)
        {
          int AchInd = 6;
           if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
        }
        else
        {
          if (brojOpranihZuba >= 30 && brojOpranihZuba < 40)
          {
            int AchInd = 7;
             if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
          }
          else
          {
            if (brojOpranihZuba >= 40 && brojOpranihZuba < 50)
            {
              int AchInd = 8;
               if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
            }
            else
            {
              if (brojOpranihZuba >= 50 && brojOpranihZuba < 60)
              {
                int AchInd = 9;
                 if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
              }
            }
          }
        }
      }
     }

    /// <summary>
    /// Fixed unlock of index 10 with no counter; each call requests it again.
    /// </summary>
    public void SlikaoSeSaPandom()
    {
      int AchInd = 10;
       if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
     }

    /// <summary>
    /// The food counters share one pattern: threshold 10 and one index each, 11 for HotDog through
    /// 19 for ChocolateMilk, requested again on every call at or past 10.
    /// </summary>
    public void HotDog()
    {
      brojPojedenihHotDoga++;
      PlayerPrefs.SetInt("brojPojedenihHotDoga", brojPojedenihHotDoga);
      if (brojPojedenihHotDoga >= 10)
      {
        int AchInd = 11;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
     }

    public void FrenchFries()
    {
      brojPojedenihFrenchFries++;
      PlayerPrefs.SetInt("brojPojedenihFrenchFries", brojPojedenihFrenchFries);
      if (brojPojedenihFrenchFries >= 10)
      {
        int AchInd = 12;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
     }

    public void Bananas()
    {
      brojPojedenihBanana++;
      PlayerPrefs.SetInt("brojPojedenihBanana", brojPojedenihBanana);
      if (brojPojedenihBanana >= 10)
      {
        int AchInd = 13;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
     }

    public void IceCream()
    {
      brojPojedenihIceCreams++;
      PlayerPrefs.SetInt("brojPojedenihIceCreams", brojPojedenihIceCreams);
      if (brojPojedenihIceCreams >= 10)
      {
        int AchInd = 14;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
     }

    public void Chicken()
    {
      brojPojedenihChickens++;
      PlayerPrefs.SetInt("brojPojedenihChickens", brojPojedenihChickens);
      if (brojPojedenihChickens >= 10)
      {
        int AchInd = 15;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
     }

    public void Fishes()
    {
      brojPojedenihFishes++;
      PlayerPrefs.SetInt("brojPojedenihFishes", brojPojedenihFishes);
      if (brojPojedenihFishes >= 10)
      {
        int AchInd = 16;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
     }

    public void Tomatos()
    {
      brojPojedenihTomatos++;
      PlayerPrefs.SetInt("brojPojedenihTomatos", brojPojedenihTomatos);
      if (brojPojedenihTomatos >= 10)
      {
        int AchInd = 17;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
     }

    public void Juice()
    {
      brojPojedenihJuice++;
      PlayerPrefs.SetInt("brojPojedenihJuice", brojPojedenihJuice);
      if (brojPojedenihJuice >= 10)
      {
        int AchInd = 18;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
     }

    public void ChocolateMilk()
    {
      brojPojedenihMilks++;
      PlayerPrefs.SetInt("brojPojedenihMilks", brojPojedenihMilks);
      if (brojPojedenihMilks >= 10)
      {
        int AchInd = 19;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
     }
    /// <summary>
    /// Same tier layout as OpraniZubiPuta with indices 20 to 24; for example the 34th potion falls
    /// in 30–39 and requests 22.
    /// </summary>
    public void PopioEnergyPotion()
    {
      brojPopijenihEnergyPotions++;
      PlayerPrefs.SetInt("BrojPopijenihEnergy", brojPopijenihEnergyPotions);
      if (brojPopijenihEnergyPotions >= 10 && brojPopijenihEnergyPotions < 20)
      {
        int AchInd = 20;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
      else
      {
        if (brojPopijenihEnergyPotions >= 20 &&
            brojPopijenihEnergyPotions < 30)
        {
          int AchInd = 21;
           if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
        }
        else
        {
          if (brojPopijenihEnergyPotions >= 30 &&
              brojPopijenihEnergyPotions < 40)
          {
            int AchInd = 22;
             if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
          }
          else
          {
            if (brojPopijenihEnergyPotions >= 40 &&
                brojPopijenihEnergyPotions < 50)
            {
              int AchInd = 23;
               if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
            }
            else
            {
              // The upper bound of 60 on the last tier means the 60th potion and every later one
              // fall through all branches and request nothing.
              if (brojPopijenihEnergyPotions >= 50 &&
                  brojPopijenihEnergyPotions < 60)
              {
                int AchInd = 24;
                 if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
              }
            }
          }
        }
      }
     }

    /// <summary>
    /// Only three tiers here: 10–19 gives 25, 20–29 gives 26, 30–39 gives 27; counts from 40 up
    /// still rise and are saved but request nothing.
    /// </summary>
    public void PopioHealthPotion()
    {
      brojPopijenihHealthPotions++;
      PlayerPrefs.SetInt("BrojPopijenihHealth", brojPopijenihHealthPotions);
      if (brojPopijenihHealthPotions >= 10 &&
          brojPopijenihHealthPotions < 20)
      {
        int AchInd = 25;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
      else
      {
        if (brojPopijenihHealthPotions >= 20 &&
            brojPopijenihHealthPotions < 30)
        {
          int AchInd = 26;
           if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
        }
        else
        {
          if (brojPopijenihHealthPotions >= 30 &&
              brojPopijenihHealthPotions < 40)
          {
            int AchInd = 27;
             if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
          }
        }
      }
     }
    /// <summary>
    /// Four tiers: 10–19 gives 28, up to 40–49 giving 31; nothing is requested below 10 or from 50
    /// on.
    /// </summary>
    public void PopioHungryPotion()
    {
      brojPopijenihHungryPotions++;
      PlayerPrefs.SetInt("BrojPopijenihHungry", brojPopijenihHungryPotions);
      if (brojPopijenihHungryPotions >= 10 &&
          brojPopijenihHungryPotions < 20)
      {
        int AchInd = 28;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
      else
      {
        if (brojPopijenihHungryPotions >= 20 &&
            brojPopijenihHungryPotions < 30)
        {
          int AchInd = 29;
           if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
        }
        else
        {
          if (brojPopijenihHungryPotions >= 30 &&
              brojPopijenihHungryPotions < 40)
          {
            int AchInd = 30;
             if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
          }
          else
          {
            if (brojPopijenihHungryPotions >= 40 &&
                brojPopijenihHungryPotions < 50)
            {
              int AchInd = 31;
               if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
            }
          }
        }
      }
     }

    /// <summary>
    /// One-off unlocks with fixed indices and no stored count: TODDLER 32 through ADULT 36, then
    /// the other fixed-index methods below with 37 to 41 and 49. The caller decides when they fire,
    /// and repeated calls repeat the request.
    /// </summary>
    public void TODDLER()
    {
      int AchInd = 32;
       if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
     }

    public void KID()
    {
      int AchInd = 33;
       if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
     }

    public void TEEN()
    {
      int AchInd = 34;
       if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
     }
    public void STUDENT()
    {
      int AchInd = 35;
       if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
     }

    public void ADULT()
    {
      int AchInd = 36;
       if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
     }

    public void BabyPotion()
    {
      int AchInd = 37;
       if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
     }

    public void OtkljucajKosDnevna()
    {
      int AchInd = 38;
       if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
     }

    public void OtkljucajTrampolinu()
    {
      int AchInd = 39;
       if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
     }
    public void PostaviVodopadeUDnevnu()
    {
      int AchInd = 40;
       if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
     }

    public void PostaviZirafeUDnevnu()
    {
      int AchInd = 41;
       if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
     }

    /// <summary>
    /// Tiers start at 20 here, not 10: 20–29 gives 42, 30–39 gives 43, 40–49 gives 44, so the first
    /// 19 baths request nothing.
    /// </summary>
    public void OkupanPanda()
    {
      brojKupanja++;
      PlayerPrefs.SetInt("BrojKupanja", brojKupanja);
      // Example: the 35th bath satisfies neither 20–29 but does satisfy >= 30 and < 40, so index
      // 43 is requested.
      if (brojKupanja >= 20 && brojKupanja < 30)
      {
        int AchInd = 42;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
      else
      {
        if (brojKupanja >= 30 && brojKupanja < 40)
        {
          int AchInd = 43;
           if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
        }
        else
        {
          if (brojKupanja >= 40 && brojKupanja < 50)
          {
            int AchInd = 44;
             if(gplayKontrola!=null)
             {
              gplayKontrola.OtkljucajAch(AchInd, 100);
             }
          }
        }
      }
     }

    /// <summary>
    /// Two tiers: 10–19 gives 45 and 20–29 gives 46; from 30 on nothing is requested.
    /// </summary>
    public void VezbaoSaTegovima()
    {
      brojvezbanjaTegova++;
      PlayerPrefs.SetInt("BrojVezbanjaTegovi", brojvezbanjaTegova);
      if (brojvezbanjaTegova >= 10 && brojvezbanjaTegova < 20)
      {
        int AchInd = 45;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
      else
      {
        if (brojvezbanjaTegova >= 20 && brojvezbanjaTegova < 30)
        {
          int AchInd = 46;
           if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
        }
      }
     }
    /// <summary>
    /// Mirrors VezbaoSaTegovima with indices 47 and 48 under its own key BrojVezbanjaLoptice; the
    /// key must stay distinct from the weights key, or the two actions would share one count.
    /// </summary>
    public void VezbaoSaLopticama()
    {
      brojvezbanjaLoptice++;
      PlayerPrefs.SetInt("BrojVezbanjaLoptice", brojvezbanjaLoptice);
      if (brojvezbanjaLoptice >= 10 && brojvezbanjaLoptice < 20)
      {
        int AchInd = 47;
         if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
      }
      else
      {
        if (brojvezbanjaLoptice >= 20 && brojvezbanjaLoptice < 30)
        {
          int AchInd = 48;
           if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
        }
      }
     }
    /// <summary>
    /// Fixed index 49, the highest index this class requests.
    /// </summary>
    public void PostaviHalloweenKrevet()
    {
      int AchInd = 49;
       if(gplayKontrola != null){
         gplayKontrola.OtkljucajAch(AchInd, 100);
        }
     }
}
