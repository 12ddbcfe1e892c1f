/*
 * Keeps one persistent object that saves and restores the GameStatic progress fields through
 * PlayerPrefs. Awake disables screen sleep, keeps the first instance across scene loads and
 * destroys later duplicates. Start saves on the first run and loads on later ones. Pausing and
 * quitting save the statics and record the current time.
 */
using UnityEngine;
using System;

public class LifeCycleGame : MonoBehaviour
{
    public static LifeCycleGame instance;

    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (instance != null && instance != this)
        {
            // The whole duplicate GameObject is removed, not just this component.
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }

    void Start()
    {
        // On the first run nothing is stored yet, so the current in-memory statics are written
        // before the FirstSave marker is set. Later runs load them.
        if (!PlayerPrefs.HasKey("FirstSave"))
        {
            SaveGame();
            PlayerPrefs.SetInt("FirstSave", 1);
        }
        else
        {
            LoadGame();
        }
    }

    void OnApplicationPause(bool statusPause)
    {
        // Only going into pause saves. Resuming does nothing here.
        if (statusPause)
        {
            SaveGame();
            SaveTimeNow();
        }
    }

    void OnApplicationQuit()
    {
		// Whatever the tutorial step, it is saved as 100 on quit.
		if (GameStatic.m_Tutorial != 100) {
			GameStatic.m_Tutorial = 100;
		} 
        SaveGame();
        SaveTimeNow();
    }


	private float cd = 0;


    /// <summary>
    /// Each key must match the one SaveGame writes, for example "Tutorial" for m_Tutorial and
    /// "Rate" for m_isRate. Any new field needs a line here and in SaveGame.
    /// </summary>
    public void LoadGame()
    {
		GameStatic.VipProperty   			= PlayerPrefsX.GetFloatArray("VipProperty");
		GameStatic.m_Tutorial               = PlayerPrefsX.GetInt("Tutorial"); 
        GameStatic.Level                    = PlayerPrefsX.GetInt("Level");
        GameStatic.MiniLevel                = PlayerPrefsX.GetInt("MiniLevel");
        GameStatic.Gold                     = PlayerPrefsX.GetDouble("Gold");
		GameStatic.Dorayaki                 = PlayerPrefsX.GetDouble("Dorayaki");
		GameStatic.Palladium                = PlayerPrefsX.GetDouble("Palladium");
        GameStatic.PlayerLevel              = PlayerPrefsX.GetInt("PlayerLevel");
        GameStatic.PlayerSkinProperty       = PlayerPrefsX.GetVector4Array("PlayerSkinProperty");
        GameStatic.HeroStatic               = PlayerPrefsX.GetVector3Array("HeroStatic");
        GameStatic.BonusThisHeroDamage      = PlayerPrefsX.GetFloat("BonusThisHeroDamage");
        GameStatic.BonusAllDamage           = PlayerPrefsX.GetFloat("BonusAllDamage");
        GameStatic.BonusAllBossDamage       = PlayerPrefsX.GetFloat("BonusAllBossDamage");
        GameStatic.BonusTapDamagePassive    = PlayerPrefsX.GetFloat("BonusTapDamagePassive");
        GameStatic.BonusTapDamageFromDPS    = PlayerPrefsX.GetFloat("BonusTapDamageFromDPS");
        GameStatic.BonusCritDamagePassive   = PlayerPrefsX.GetFloat("BonusCritDamagePassive");
        GameStatic.BonusCritChance          = PlayerPrefsX.GetFloat("BonusCritChance");
        GameStatic.BonusGoldAll             = PlayerPrefsX.GetFloat("BonusGoldAll");
        GameStatic.BonusGoldTreasurePassive = PlayerPrefsX.GetFloat("BonusGoldTreasurePassive");
		GameStatic.AchievmentLevel          = PlayerPrefsX.GetIntArray("AchievmentLevel");
		GameStatic.AchievmentProcess        = PlayerPrefsX.GetDoubleArray("AchievmentProcess");
		GameStatic.Artifacts                = PlayerPrefsX.GetVector3Array("Artifacts");
		GameStatic.m_GiftTime               = PlayerPrefsX.GetInt("GiftTime");
		GameStatic.m_FirstPurchase          = PlayerPrefsX.GetInt("FirstPurchase");
		GameStatic.m_isRate				    = PlayerPrefsX.GetInt("Rate");
		GameStatic.m_RemoveAds				    = PlayerPrefsX.GetInt("RemoveAds");
		GameStatic.m_Vip					= PlayerPrefsX.GetInt("Vip");
		
    }

    /// <summary>
    /// Keys are independent, so the write order does not need to match LoadGame.
    /// </summary>
    public void SaveGame()
    {
		PlayerPrefsX.SetFloatArray("VipProperty"                   , GameStatic.VipProperty);
		PlayerPrefsX.SetInt("Tutorial"                             , GameStatic.m_Tutorial);
        PlayerPrefsX.SetInt("Level"                                , GameStatic.Level);
        PlayerPrefsX.SetInt("MiniLevel"                            , GameStatic.MiniLevel);
        PlayerPrefsX.SetDouble("Gold"                              , GameStatic.Gold);
		PlayerPrefsX.SetDouble("Dorayaki"                          , GameStatic.Dorayaki);
		PlayerPrefsX.SetDouble("Palladium"                         , GameStatic.Palladium);
        PlayerPrefsX.SetInt("PlayerLevel"                          , GameStatic.PlayerLevel);
        PlayerPrefsX.SetVector4Array("PlayerSkinProperty"          , GameStatic.PlayerSkinProperty);
        PlayerPrefsX.SetVector3Array("HeroStatic"                  , GameStatic.HeroStatic);
        PlayerPrefsX.SetFloat("BonusThisHeroDamage"                , GameStatic.BonusThisHeroDamage);
        PlayerPrefsX.SetFloat("BonusAllDamage"                     , GameStatic.BonusAllDamage);
        PlayerPrefsX.SetFloat("BonusAllBossDamage"                 , GameStatic.BonusAllBossDamage);
        PlayerPrefsX.SetFloat("BonusTapDamagePassive"              , GameStatic.BonusTapDamagePassive);
        PlayerPrefsX.SetFloat("BonusTapDamageFromDPS"              , GameStatic.BonusTapDamageFromDPS);
        PlayerPrefsX.SetFloat("BonusCritDamagePassive"             , GameStatic.BonusCritDamagePassive);
        PlayerPrefsX.SetFloat("BonusCritChance"                    , GameStatic.BonusCritChance);
        PlayerPrefsX.SetFloat("BonusGoldAll"                       , GameStatic.BonusGoldAll);
        PlayerPrefsX.SetFloat("BonusGoldTreasurePassive"           , GameStatic.BonusGoldTreasurePassive);
		PlayerPrefsX.SetIntArray("AchievmentLevel"                 , GameStatic.AchievmentLevel);
		PlayerPrefsX.SetDoubleArray("AchievmentProcess"            , GameStatic.AchievmentProcess);
		PlayerPrefsX.SetVector3Array("Artifacts"                   , GameStatic.Artifacts);
		PlayerPrefsX.SetInt("GiftTime"                             , GameStatic.m_GiftTime);
		PlayerPrefsX.SetInt("Rate"                                 , GameStatic.m_isRate);
		PlayerPrefsX.SetInt("FirstPurchase"                        , GameStatic.m_FirstPurchase);
		PlayerPrefsX.SetInt("RemoveAds"                        	   , GameStatic.m_RemoveAds);
		PlayerPrefsX.SetInt("Vip"                        		   , GameStatic.m_Vip);
    }

    /// <summary>
    /// FirstSave is not deleted, so the next Start still calls LoadGame. The SaveGame call then
    /// rewrites every key from the values set by ResetAllStatics.
    /// </summary>
    public void ResetGame()
    {
        PlayerPrefs.DeleteKey("Level");
        PlayerPrefs.DeleteKey("MiniLevel");
        PlayerPrefs.DeleteKey("Gold");
        PlayerPrefs.DeleteKey("PlayerLevel");
        PlayerPrefs.DeleteKey("PlayerSkinProperty");
        PlayerPrefs.DeleteKey("HeroStatic");
        PlayerPrefs.DeleteKey("BonusThisHeroDamage");
        PlayerPrefs.DeleteKey("BonusAllDamage");
        PlayerPrefs.DeleteKey("BonusAllBossDamage");
        PlayerPrefs.DeleteKey("BonusTapDamagePassive");
        PlayerPrefs.DeleteKey("BonusTapDamageFromDPS");
        PlayerPrefs.DeleteKey("BonusCritDamagePassive");
        PlayerPrefs.DeleteKey("BonusCritChance");
        PlayerPrefs.DeleteKey("BonusGoldAll");
        PlayerPrefs.DeleteKey("BonusGoldTreasurePassive");
        GameStatic.ResetAllStatics();
        SaveGame();
    }

    private void SaveTimeNow()
    {
        // DateTime.ToBinary yields a long that is stored as a string. A reader needs long.Parse
        // followed by DateTime.FromBinary to restore the local time.
        PlayerPrefs.SetString("OfflineGold", DateTime.Now.ToBinary().ToString());
    }
}
