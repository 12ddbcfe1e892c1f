/*
 * Drives the play screen. On wake it loads saved progress and sets up formula values. On start it
 * picks the background, lays out level icons, starts the recurring Doremi spawn and shows tutorial
 * buttons. Each frame it refreshes the gold and mini-level text. Other scripts call its public
 * methods to advance levels, spawn bosses, show stage transitions and scatter coins that fly to
 * UI_Base_Copper, mostly from shared GameStatic state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;
using Random = UnityEngine.Random;

public class GameController : MonoBehaviour
{
    public GameObject[] Backgrounds;

    public GameObject UI_LevelIcon;
    public Transform UI_Base_Store;
    public Transform EnemyStore;

    public TextMeshPro TxtMiniLevel;

    public GameObject UI_Base_Boss;
    public GameObject UI_Base_Copper;
    public TextMeshProUGUI UI_Txt_Gold;
    public GameObject CoinPrefabs;
    public GameObject Doremi;
    public GameObject MiniBoss;
    public GameObject Boss;
    public GameObject MagicStage;

    public GameObject UI_Spin;

     [Header("Tutorial")]
    public GameObject UI_Buttom_1;
    public GameObject UI_Buttom_2;
    public GameObject UI_Buttom_3;

	/// <summary>
	/// Ten stage names; MagicUnlockStage picks one per block of five game levels, so levels 0–4 use
	/// index 0 and 45–49 use index 9.
	/// </summary>
	private readonly string[] NameStage = {
		"Rain Jungle",
		"Thorn Castle",
		"Frog Pond",
		"Elven Forest",
		"Snow Village",
		"Ice Palace",
		"Circus",
		"Amusement Park",
		"Rabbit Hole",
		"Magic Maze"
	};

	/// <summary>
	/// Guards ShowSpin so the slide-in tween runs only once per controller.
	/// </summary>
	private bool isSpinShow = false;
    private void Awake()
    {
        // LoadGame runs before Init_Formulas, which reads GameStatic.Level and
        // GameStatic.PlayerLevel; the scene needs an object tagged LifeCycleGame.
        GameObject.FindGameObjectWithTag("LifeCycleGame").GetComponent<LifeCycleGame>().LoadGame();

        //Create Formulars
        Init_Formulas();
    }

    void OnEnable()
    {
        // Paired with the removal in OnDisable so a disabled controller no longer reacts to
        // tutorial closes.
        EventManager.onTutorialClose += OnTutorialClose;
    }

    void OnDisable()
    {
        EventManager.onTutorialClose -= OnTutorialClose;
    }

    /// <summary>
    /// The current tutorial step is done: steps 1 to 4 go to the next one, step 5 to 100.
    /// </summary>
    void OnTutorialClose()
    {
        GameStatic.m_Tutorial = GameStatic.m_Tutorial == 5 ? 100 : GameStatic.m_Tutorial + 1;
        SetUITutorial();
    }

    void Start()
    {
        SetUITutorial();

        //Set New Background
        SetNewBackground();

        // At level 0 only the centre and right icons are made; later levels also get the left one
        // at -80.
        if(GameStatic.Level == 0)
        {
            SetLevelIcon(0,true);
            SetLevelIcon(80,true);
        }
        else
        {
            SetLevelIcon(-80,true);
            SetLevelIcon(0,true);
            SetLevelIcon(80,true);
        }

        SpawnDoremi();
        
        SetUITutorial();
        if(GameStatic.Level >= 5)
        {
            ShowSpin();
        }
    }

    /// <summary>
    /// Only turns buttons on, never off: step 2 shows the first button, steps 4 and 100 show all
    /// three, and other steps leave them as they are.
    /// </summary>
    public void SetUITutorial()
    {
         if(GameStatic.m_Tutorial == 2)
         {
            UI_Buttom_1.SetActive(true);
         }

         if(GameStatic.m_Tutorial == 4)
         {
            UI_Buttom_1.SetActive(true);
            UI_Buttom_2.SetActive(true);
            UI_Buttom_3.SetActive(true);
         }

         if(GameStatic.m_Tutorial == 100)
         {
            UI_Buttom_1.SetActive(true);
            UI_Buttom_2.SetActive(true);
            UI_Buttom_3.SetActive(true);
         }
    }

    /// <summary>
    /// Re-arms itself every 60 seconds, but spawns Doremi at (0, 650, 0) only while the level is
    /// above 5.
    /// </summary>
    void SpawnDoremi()
    {
        if (GameStatic.Level > 5)
            Instantiate(Doremi, new Vector3(0, 650, 0), Quaternion.identity);

        Invoke("SpawnDoremi", 60);
    }

    public void ShowSpin()
    {
        if(isSpinShow == false){
             isSpinShow = true;
            // DOTween slides the panel to local x = 50 over one second.
            UI_Spin.transform.DOLocalMoveX(50, 1);
        }
    }

    void Update()
    {
        // Rebuilt every frame; the mini-level goal is 10 plus Artifacts[5].z, so with z = 2 it
        // reads like 3/12.
        UI_Txt_Gold.text = "<size=40><sprite=4></size>" + Utility.FormatNumber(GameStatic.Gold);
        TxtMiniLevel.text = GameStatic.MiniLevel + "/" + (10 + GameStatic.Artifacts[5].z);
    }

    void Init_Formulas()
    {
		Formulas.Instance.SetNewBaseHP(GameStatic.Level);
		Formulas.Instance.SetNewCostPlayer(GameStatic.PlayerLevel);
		Formulas.Instance.SetNewBossHP();
		Formulas.Instance.SetNewBaseGold();
    }

	/// <summary>
	/// Levels below 50 are returned as is; from 50 on the level wraps modulo 50, so 73 gives 23,
	/// which indexes the level table and stage names.
	/// </summary>
	public static int GetGameLevel()
	{
		int gameLevel = 0;
		if(GameStatic.Level < 50)
		{
			gameLevel = GameStatic.Level;
		}
		else
		{
			gameLevel = GameStatic.Level % 50;
		}

		return gameLevel;
	}



    public void NextMiniLevel()
    {
        // In endless mode the boss panel stays as it is.
        if (!this.GetComponent<UIController>().isEndless)
            UI_Base_Boss.SetActive(false);
    }

    public void NextLevel()
    {
        UI_Base_Boss.SetActive(true);
		// Posts the level to the stage leaderboard; the callback ignores whether the report
		// worked.
		Social.ReportScore(GameStatic.Level, IAPScript.StageLeaderBoard, (bool success) =>
		{

		});

         if(GameStatic.Level >= 5)
        {
            ShowSpin();
        }
    }

    public void BossNotify(int type)
    {
        // Type 0 spawns the mini boss; any other value spawns the main boss.
        if (type == 0)
            Instantiate(MiniBoss);
        else
            Instantiate(Boss);
    }

    public void MagicUnlockStage()
    {
       GameObject gObj =  Instantiate(MagicStage);
       // Game level 23 gives 23 / 5 = 4, the fifth name; the second Init argument is empty.
       gObj.GetComponent<Transition>().Init(NameStage[(GetGameLevel() / 5)], string.Empty);
    }


    public void SetNewBackground()
    {
		string BgID = CSVReader.List_GameLevel[GetGameLevel()].bgID;
        // Shows only the background whose GameObject name equals the row's bgID; if none match,
        // all are hidden.
        for (int i = 0; i < Backgrounds.Length; i++)
        {
            if (Backgrounds[i].name == BgID)
            {
                Backgrounds[i].SetActive(true);
            }
            else
            {
                Backgrounds[i].SetActive(false);
            }
        }
    }

    public void SetLevelIcon(float XPos, bool _isCheck)
    {
        GameObject obj = Instantiate(UI_LevelIcon);
        // Parented after instantiation so XPos is a local offset inside UI_Base_Store.
        obj.transform.parent = UI_Base_Store;
        obj.transform.localPosition = new Vector3(XPos, 0, 0);
        obj.transform.rotation = Quaternion.identity;
        obj.GetComponent<UIBaseLevelIcon>().isCheck = _isCheck;
    }

    public void SpawnGolds(double totalGolds)
    {
        // Artifacts[12].z works as the chance of a tenfold payout, and Artifacts[17].z adds a
        // fractional bonus on top.
        if (UnityEngine.Random.value < GameStatic.Artifacts[12].z)
            totalGolds *= 10;

        totalGolds *= 1 + GameStatic.Artifacts[17].z;

        // Achievement progress counts the boosted amount.
        GameStatic.SetAchievmentProcess(1, totalGolds);

        List<int> list = new List<int>();

        // Picks a coin count from 2, 3 and 4 that divides the rounded amount: 120 allows all
        // three, 9 only 3, and 7 none, which falls back to one coin.
        for (int i = 2; i < 5; i++)
        {
            if (System.Math.Round(totalGolds, 0) % i == 0)
                list.Add(i);
        }

        int _totalCoin = list.Count > 0 ? list[Random.Range(0, list.Count)] : 1;

        // Amounts above BaseGold triple the count, so 120 with a pick of 3 makes 9 coins of about
        // 13.33 each.
        _totalCoin = totalGolds > Formulas.Instance.BaseGold ? _totalCoin * 3 : _totalCoin;

        for (int i = 0; i < _totalCoin; i++)
        {
            GameObject coinObj = Instantiate(CoinPrefabs);
            coinObj.transform.position = new Vector3(EnemyStore.position.x, EnemyStore.position.y + 100, EnemyStore.position.z);
            coinObj.transform.rotation = Quaternion.identity;
            coinObj.GetComponent<CoinScript>()._target = UI_Base_Copper;
            coinObj.GetComponent<CoinScript>().GoldNumber = totalGolds / _totalCoin;
        }
    }


    public void SpawnGoldHeaven(double totalGolds, int number)
    {
        // No artifact boost or count choice here: the caller sets number, and number 0 spawns
        // nothing though progress is still counted.
        GameStatic.SetAchievmentProcess(1, totalGolds);

        for (int i = 0; i < number; i++)
        {
            GameObject coinObj = Instantiate(CoinPrefabs);
            coinObj.transform.position = new Vector3(EnemyStore.position.x, EnemyStore.position.y + 100, EnemyStore.position.z);
            coinObj.transform.rotation = Quaternion.identity;
            coinObj.GetComponent<CoinScript>()._target = UI_Base_Copper;
            coinObj.GetComponent<CoinScript>().GoldNumber = (totalGolds / number) ;
        }
    }

    public void SpawnGoldPerTap(double totalGolds, int number)
    {
        // Same even split as SpawnGoldHeaven: number coins of totalGolds / number each.
        GameStatic.SetAchievmentProcess(1, totalGolds);

        for (int i = 0; i < number; i++)
        {
            GameObject coinObj = Instantiate(CoinPrefabs);
            coinObj.transform.position = new Vector3(EnemyStore.position.x, EnemyStore.position.y + 100, EnemyStore.position.z);
            coinObj.transform.rotation = Quaternion.identity;
            coinObj.GetComponent<CoinScript>()._target = UI_Base_Copper;
            coinObj.GetComponent<CoinScript>().GoldNumber = (totalGolds / number) ;
        }
    }

}
