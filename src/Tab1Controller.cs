/*
 * Drives the hero panel: the player upgrade button, a short-lived ten-level upgrade button, and
 * tabs that show tap damage or one hero's DPS. Gold, player level and hero states live in
 * GameStatic, and damage and cost values come from Formulas.Instance, so this class mostly reads
 * and writes those shared values. OnEnable subscribes to hero unlocks and shows tab 0, and
 * OnDisable unsubscribes. Update refreshes every text and button sprite each frame and closes the
 * panel on a click outside it. A player upgrade can reveal the ten-level button, which
 * InActiveBtn10 prices and hides again after 2 seconds.
 */
using DG.Tweening;
using System;
using TMPro;
using UnityEngine;

public class Tab1Controller : MonoBehaviour
{
    [Header("References")]
    public Nobita scrNobita;
    public SpawnController scrSpawnController;

    [Header("Components")]
    public GameObject[] TabsContent;
    public tk2dSprite UI_BtnUpgradeNobita;
    public TextMeshPro[] Txt_SkillDescription;
    public tk2dSprite[] UI_Base_Icons;
    public GameObject UI_Btn_10;
    public GameObject UI_TabGrid;
    public TextMeshPro Txt_Main_Dmg;
    public TextMeshPro Txt_Main_Desc;
    public TextMeshPro Txt_Main_Gold;
    public TextMeshPro Txt_LevelPlayer;
    public TextMeshPro Txt_DamagePlayer;
    public TextMeshPro Txt_CostPlayer;
    public TextMeshPro Txt_DamageNext;

    public TextMeshPro Txt_Cost10Player;

    private double NextLevelDMG;
    private UIController scrUIController;
    private GameController scrGameController;
    /// <summary>
    /// Price of ten levels counted from the level at which InActiveBtn10 last ran; it is 0 until
    /// then.
    /// </summary>
    private double Cost10;
    private float cdTimeClick = 1;

    private void Start()
    {
        OpenBaseIcon();
        // Both components are looked up on the object tagged GameController. Start runs after the
        // first OnEnable, which does not use these references.
        scrUIController = GameObject.FindGameObjectWithTag("GameController").GetComponent<UIController>();
        scrGameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
    }

    void OnEnable()
    {
        // Damage gained at the next level is 1.05^(L+1) * (L+1) minus the current tap damage; at
        // level 1 that is 1.05^2 * 2 = 2.205 minus TapDamage.
        NextLevelDMG = (Math.Pow(1.05, GameStatic.PlayerLevel + 1)) * (GameStatic.PlayerLevel + 1) - Formulas.Instance.TapDamage;
        EventManager.HeroUnlockListener += OnHeroUnlockListener;
        // Puts the tab highlight back at a fixed local position while tab 0 is being shown.
        UI_TabGrid.transform.localPosition = new Vector3(-268, -10.5f, -0.1f);
        SwitchTabHero(0);

    }

    private void OnDisable()
    {
        EventManager.HeroUnlockListener -= OnHeroUnlockListener;
    }

    public void OnClickClose()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hàm bắt sự kiện click vào Tab(0-4) ở góc dưới bên trai của Panel Hero
    /// </summary>
    public void OnClickTabGrid(tk2dUIItem uiitem)
    {
        // At tutorial step 5 the tutorial is closed and reopened through EventManager; the step
        // value is not changed here.
        if (GameStatic.m_Tutorial == 5)
        {
            EventManager.FireOnTutorialClose();
            EventManager.FireOnTutorialOpen();
        }
        // Each tab needs an Index component whose _Index matches its slot in TabsContent.
        int index = uiitem.gameObject.GetComponent<Index>()._Index;
        // The highlight slides to the clicked tab's local x over 0.25 s, and y and z stay
        // unchanged.
        UI_TabGrid.transform.DOLocalMoveX(uiitem.gameObject.transform.localPosition.x, 0.25f).SetEase(Ease.Linear);
        SwitchTabHero(index);
    }

    /// <summary>
    /// Hàm kiểm tra Tab Hero nào hoạt động
    /// </summary>
    /// <param name="index"></param> index của Tab Hero đang được click
    private void SwitchTabHero(int index)
    {
        // Only the matching tab stays active, and an index outside the array hides all of them.
        for (int i = 0; i < TabsContent.Length; i++)
        {
            if (index != i)
            {
                TabsContent[i].SetActive(false);
            }
            else
            {
                TabsContent[i].SetActive(true);
            }
        }
    }
    /// <summary>
    /// OnClick Nâng cấp cho Nobita 
    /// </summary>
    public void OnClickUpgradePlayer()
    {

        // The cost is rounded up here as in Update, so the button colour and this check agree.
        double CostPlayer = Math.Ceiling(Formulas.Instance.CostPlayer);
        if (GameStatic.Gold >= CostPlayer)
        {
            // The achievement step is sent on every successful upgrade, and the callback ignores
            // the result.
            GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(IAPScript.ACHIEVEMENT_levelled, 1, (bool success) =>
            {
            });
            GameStatic.Gold -= CostPlayer;
            GameStatic.PlayerLevel++;
            Formulas.Instance.SetNewTapDamage(GameStatic.PlayerLevel);
            Formulas.Instance.SetNewCostPlayer(GameStatic.PlayerLevel);

            NextLevelDMG = (Math.Pow(1.05, GameStatic.PlayerLevel + 1)) * (GameStatic.PlayerLevel + 1) - Formulas.Instance.TapDamage;
            scrNobita.LevelUp();

            // At tutorial step 3 the panel closes right after the upgrade, but the code below
            // still runs.
            if (GameStatic.m_Tutorial == 3)
            {
                EventManager.FireOnTutorialClose();
                this.gameObject.SetActive(false);
                scrGameController.UI_Buttom_1.SetActive(false);
            }
            // cdTimeClick starts at 1 and Update counts it down. A click while it is still running,
            // or while the ten-level button is shown, shows it with the cost from the new level. A
            // click after both ran out only restarts it, so two quick taps are needed.
            if (cdTimeClick > 0 || UI_Btn_10.activeSelf)
                InActiveBtn10();
            else
                cdTimeClick = 1;
        }
        else
        {
            scrUIController.MakeToast("Not Enough Gold !");
        }
    }

    /// <summary>
    /// OnClick Nâng cấp cho Nobita lên 10 Level
    /// </summary>
    public void OnClickUpgradePlayer10()
    {


        // Cost10 is the price the shown button displayed. InActiveBtn10 below prices the new level
        // again and restarts the 2 s hide timer.
        if (GameStatic.Gold >= Cost10)
        {
            GameStatic.Gold -= Cost10;
            GameStatic.PlayerLevel += 10;
            Formulas.Instance.SetNewTapDamage(GameStatic.PlayerLevel);
            Formulas.Instance.SetNewCostPlayer(GameStatic.PlayerLevel);
            NextLevelDMG = (Math.Pow(1.05, GameStatic.PlayerLevel + 1)) * (GameStatic.PlayerLevel + 1) - Formulas.Instance.TapDamage;
            scrNobita.LevelUp();
            InActiveBtn10();
        }
        else
        {
            scrUIController.MakeToast("Not Enough Gold !");
        }
        // Refreshes the price and colour whether or not the purchase went through, so a failed tap
        // still shows the current affordability.
        if (UI_Btn_10.activeSelf)
        {
            Txt_Cost10Player.text = Utility.FormatNumber(Cost10);
            if (GameStatic.Gold >= Cost10)
            {
                UI_Btn_10.GetComponent<tk2dSprite>().SetSprite("ui_base_btn_btn_1");
            }
            else
            {
                UI_Btn_10.GetComponent<tk2dSprite>().SetSprite("ui_base_btn_btn_6");
            }
            
        }
    }

    /// <summary>
    /// SHow Button Nâng cấp 10 Level
    /// </summary>
    private void InActiveBtn10()
    {
        Cost10 = 0;
        // Adds up the cost of each of the next ten levels: at level L it sums the costs for L to L
        // + 9.
        for (int i = 0; i < 10; i++)
        {
            Cost10 += Formulas.Instance.GetCostPlayerByLevel(GameStatic.PlayerLevel + i);
        }
        Txt_Cost10Player.text = Utility.FormatNumber(Cost10);

        // Cancelling first makes each call restart the 2 s window instead of stacking hides; the
        // name string must match the method.
        CancelInvoke("UnActiveBtn10");
        UI_Btn_10.SetActive(true);
        Invoke("UnActiveBtn10", 2f);

        if (UI_Btn_10.activeSelf)
        {
            Txt_Cost10Player.text = Utility.FormatNumber(Cost10);
            if (GameStatic.Gold >= Cost10)
            {
                UI_Btn_10.GetComponent<tk2dSprite>().SetSprite("ui_base_btn_btn_1");
            }
            else
            {
                UI_Btn_10.GetComponent<tk2dSprite>().SetSprite("ui_base_btn_btn_6");
            }
        }
    }

    /// <summary>
    /// Hàm Hide Btn Nâng cấp 10 Level
    /// </summary>
    private void UnActiveBtn10()
    {
        UI_Btn_10.SetActive(false);
    }


    void Update()
    {
        if (cdTimeClick > 0)
        {
            cdTimeClick -= Time.deltaTime;
        }

        if (Input.GetMouseButtonDown(0) && gameObject.activeSelf)
        {
            // A click closes the panel when the ray from the main camera hits no 3D collider or
            // hits one on the Mask layer; a hit on anything else keeps it open.
            Ray click = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            RaycastHit hit;
            if (!Physics.Raycast(click, out hit) || hit.collider.gameObject.layer == LayerMask.NameToLayer("Mask"))
            {
                gameObject.SetActive(false);
            }
        }

        if (GameStatic.Gold >= Math.Ceiling(Formulas.Instance.CostPlayer))
        {
            UI_BtnUpgradeNobita.SetSprite("ui_base_btn_btn_1");
        }
        else
        {
            UI_BtnUpgradeNobita.SetSprite("ui_base_btn_btn_6");
        }

        Txt_Main_Gold.text = Utility.FormatNumber(GameStatic.Gold);
        Txt_CostPlayer.text = Utility.FormatNumber(Math.Ceiling(Formulas.Instance.CostPlayer));

        Txt_LevelPlayer.text = "LV." + GameStatic.PlayerLevel;
        Txt_DamagePlayer.text = "DMG:" + Utility.FormatNumber(Formulas.Instance.TapDamage);
        Txt_DamageNext.text = "DMG\n+" + Utility.FormatNumber(NextLevelDMG);

        // Tab 0 shows tap damage. Tabs 1 to 4 show heroes 0, 7, 14 and 21, read from the first
        // child of hero parents 0 to 3. While HeroStatic[id].x is 0 the DPS shows 0 and no hero
        // object is read.
        for (int i = 0; i < TabsContent.Length; i++)
        {
            if (TabsContent[i].activeSelf)
            {
                switch (i)
                {
                    case 0:
                        Txt_Main_Dmg.text = "Tap DMG: " + Utility.FormatNumber(scrNobita.GetTapDamage());

                        break;
                    case 1:
                        if (GameStatic.HeroStatic[0].x == 0)
                        {
                            Txt_Main_Dmg.text = "Hero DPS: " + Utility.FormatNumber(0);
                        }
                        else
                        {
                            Heroes scrHero = scrSpawnController.arrTransHeroesParent[0].transform.GetChild(0).GetComponent<Heroes>();
                            Txt_Main_Dmg.text = "Hero DPS: " + Utility.FormatNumber(scrHero.GetDPS());
                        }
                        break;
                    case 2:
                        if (GameStatic.HeroStatic[7].x == 0)
                        {
                            Txt_Main_Dmg.text = "Hero DPS: " + Utility.FormatNumber(0);
                        }
                        else
                        {
                            Heroes scrHero = scrSpawnController.arrTransHeroesParent[1].transform.GetChild(0).GetComponent<Heroes>();
                            Txt_Main_Dmg.text = "Hero DPS: " + Utility.FormatNumber(scrHero.GetDPS());
                        }
                        break;
                    case 3:
                        if (GameStatic.HeroStatic[14].x == 0)
                        {
                            Txt_Main_Dmg.text = "Hero DPS: " + Utility.FormatNumber(0);
                        }
                        else
                        {
                            Heroes scrHero = scrSpawnController.arrTransHeroesParent[2].transform.GetChild(0).GetComponent<Heroes>();
                            Txt_Main_Dmg.text = "Hero DPS: " + Utility.FormatNumber(scrHero.GetDPS());
                        }
                        break;
                    case 4:
                        if (GameStatic.HeroStatic[21].x == 0)
                        {
                            Txt_Main_Dmg.text = "Hero DPS: " + Utility.FormatNumber(0);
                        }
                        else
                        {
                            Heroes scrHero = scrSpawnController.arrTransHeroesParent[3].transform.GetChild(0).GetComponent<Heroes>();
                            Txt_Main_Dmg.text = "Hero DPS: " + Utility.FormatNumber(scrHero.GetDPS());
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
    public void OpenBaseIcon()
    {
        int Count = 0;
        // Visits heroes 0, 7, 14 and 21. i / 7 gives icon 0 to 3 and sprite number 2 to 5, so hero
        // 14 sets icon 2 to ui_base_icon_normal_4.
        for (int i = 0; i < 22; i += 7)
        {
            if (GameStatic.HeroStatic[i].x != 0)
            {
                Count++;
                UI_Base_Icons[i / 7].SetSprite("ui_base_icon_normal_" + ((i / 7) + 2));
            }
        }

        // Shows Count + 1 icons from the first, capped at four, so two set heroes show icons 0 to
        // 2. Icons are only switched on here, and which ones show depends on the count, not on
        // which heroes are set.
        switch (Count)
        {
            case 0:
                UI_Base_Icons[0].gameObject.SetActive(true);
                break;
            case 1:
                UI_Base_Icons[0].gameObject.SetActive(true);
                UI_Base_Icons[1].gameObject.SetActive(true);
                break;
            case 2:
                UI_Base_Icons[0].gameObject.SetActive(true);
                UI_Base_Icons[1].gameObject.SetActive(true);
                UI_Base_Icons[2].gameObject.SetActive(true);
                break;
            case 3:
                UI_Base_Icons[0].gameObject.SetActive(true);
                UI_Base_Icons[1].gameObject.SetActive(true);
                UI_Base_Icons[2].gameObject.SetActive(true);
                UI_Base_Icons[3].gameObject.SetActive(true);
                break;
            case 4:
                UI_Base_Icons[0].gameObject.SetActive(true);
                UI_Base_Icons[1].gameObject.SetActive(true);
                UI_Base_Icons[2].gameObject.SetActive(true);
                UI_Base_Icons[3].gameObject.SetActive(true);
                break;
        }
    }
    void OnHeroUnlockListener(int HeroID)
    {
        // Only the four tab heroes change the icons. The handler is attached only while the panel
        // is enabled, so unlocks while it is hidden show only after another of these unlocks
        // arrives while it is enabled.
        if (HeroID == 0 || HeroID == 7 || HeroID == 14 || HeroID == 21)
        {
            OpenBaseIcon();
        }
    }
}
