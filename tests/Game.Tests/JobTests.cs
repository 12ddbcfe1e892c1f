/*
 * Runs each job of the game end to end through the Host of GameTest: scenes are loaded, frames
 * stepped, seconds waited, keys pressed, named objects clicked and the enemy tapped. Results are
 * then read back from GameStatic, PlayerPrefs, scene objects and their texts. Each test sets
 * GameStatic fields before StartGame or StartPlayed so the game starts from them. Waits are sized
 * to fall just past one timed threshold, so a changed duration in the game shifts these numbers.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job of the game, run from the start.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void LoadingClimbsStopsOnQuitDialogThenLoadsGamePlay()
	{
		Host.LoadScene("Loading");
		// The percentage climbs about 20 per second: near 50 after 2.5 s, still loading after 4.9
		// s of running time, and GamePlay once 5.3 s have passed. The second spent with the quit
		// dialog open does not count.
		Host.Wait(2.5f);
		Assert.InRange(int.Parse(Text("TxtVRam").TrimEnd('%')), 45, 55);
		Host.Press(KeyCode.Escape);
		Host.Frame(0.05f);
		Assert.True(Find("Dialog_Quit").activeSelf);
		string stopped = Text("TxtVRam");
		Host.Wait(1);
		Assert.Equal(stopped, Text("TxtVRam"));
		Find("Dialog_Quit").SetActive(false);
		Host.Wait(2.4f);
		Assert.Equal("Loading", Host.SceneName);
		Host.Wait(0.4f);
		Assert.Equal("GamePlay", Host.SceneName);
	}

	[Fact]
	public void CsvDataFillsTheLists()
	{
		Host.LoadScene("Loading");
		// These counts and values come from the game's CSV data, so editing those files changes
		// them.
		Assert.Equal(50, CSVReader.List_GameLevel.Count);
		Assert.Equal(23, CSVReader.List_Monster.Count);
		Assert.Equal(31, CSVReader.List_Actor.Count);
		C_GameLevel first = CSVReader.List_GameLevel[0];
		// Ids after the first keep their leading space, as the list splits on commas only.
		Assert.Equal(new[] { "101", " 102", " 103" }, first.listMonster);
		Assert.Equal("201", first.bossID);
		Assert.Equal("bg_10", CSVReader.List_GameLevel[49].bgID);
		Assert.Equal("223", CSVReader.List_Monster[22].bossID);
		Assert.Equal("Actor 31", CSVReader.List_Actor[30].Name);
	}

	[Fact]
	public void SaveLoadAndReset()
	{
		StartGame();
		Assert.Equal(1, PlayerPrefs.GetInt("FirstSave"));
		GameStatic.Gold = 500;
		GameStatic.Level = 3;
		GameStatic.Dorayaki = 7;
		// Pausing saves the game, and the OfflineGold key proves the write.
		Host.Pause(true);
		Assert.True(PlayerPrefs.HasKey("OfflineGold"));

		Host.Reset();
		GameStatic.Gold = 0;
		GameStatic.Level = 0;
		// Statics are zeroed and the keys reread from the file, so the values checked next come
		// only from what was saved.
		PlayerPrefs.UseFile(prefsFile);
		StartGame();
		Assert.Equal(500, GameStatic.Gold);
		Assert.Equal(3, GameStatic.Level);

		Send("LifeCycleGame", "ResetGame");
		Assert.Equal(0, GameStatic.Gold);
		Assert.Equal(0, PlayerPrefs.GetInt("Level"));
		// ResetGame clears progress but keeps the saved Dorayaki count.
		Assert.Equal(7, PlayerPrefsX.GetDouble("Dorayaki"));
	}

	[Fact]
	public void StageSetUpAndHud()
	{
		GameStatic.Level = 7;
		GameStatic.Gold = 1234;
		StartGame();
		Host.Wait(1.1f);
		// Level 7 must show bg_02 and no other background.
		Assert.Equal(new[] { "bg_02" }, Host.Objects.Where(g => g.name.StartsWith("bg_") && g.activeSelf).Select(g => g.name));
		Assert.Equal(3, Find("UI_Base_Store").transform.childCount);
		Assert.EndsWith("1.23K", Get<TextMeshProUGUI>("UI_Txt_Gold").text);
		// A stage has ten mini levels, and the tenth is the boss, as the kill and boss tests show.
		Assert.Equal("1/10", Text("TxtMiniLevel"));
		Assert.Equal(50, Find("UI_Spin").transform.localPosition.x);
		Assert.Equal(1, Count("Doremi(Clone)"));
		Host.Wait(60, 0.25f);
		Assert.Equal(2, Count("Doremi(Clone)"));
	}

	[Fact]
	public void TapAttacksTheEnemy()
	{
		StartGame();
		GameStatic.PlayerCritChance = 0;
		double health = Enemy.CurrentHealth;
		Tap();
		// One tap adds 10 energy and counts in AchievmentProcess[7]. At player level 1 the tap
		// deals 1 × 1.05^1 = 1.05, which the damage label shows as 1.
		Assert.Equal(10, Player.energyBar.valueCurrent);
		Assert.Equal(1, GameStatic.AchievmentProcess[7]);
		Assert.Equal(health - 1.05, Enemy.CurrentHealth, 6);
		Host.Frame(0.05f);
		Assert.Equal("1", Get<tk2dTextMesh>("HpNormal(Clone)").text);
		Host.Wait(1.1f);
		Assert.Equal(0, Count("HpNormal(Clone)"));
	}

	[Fact]
	public void KillGivesCoinsAndRaisesTheStage()
	{
		// Level 100 makes one tap kill. Mini level 9 means the kill moves the stage to 10, the
		// boss.
		GameStatic.PlayerLevel = 100;
		GameStatic.MiniLevel = 9;
		StartGame();
		double hp = Formulas.Instance.BaseHP;
		Tap();
		Assert.Equal(1, Count("Coin(Clone)"));
		Assert.Equal(1, GameStatic.AchievmentProcess[0]);
		Assert.Equal(10, GameStatic.MiniLevel);
		Assert.True(Nobita.ScriptEnemies.isBoss);
		Assert.Equal(1, Count("MiniBoss(Clone)"));
		// Gold arrives only when the coin is collected, here within one second, and BaseGold is 1
		// at level 0.
		Host.Wait(1);
		Assert.Equal(1, GameStatic.Gold);

		Tap();
		Assert.Equal(1, GameStatic.Level);
		Assert.Equal(1, GameStatic.MiniLevel);
		Assert.False(Nobita.ScriptEnemies.isBoss);
		Assert.True(Formulas.Instance.BaseHP > hp);
		Host.Wait(1);
		// The boss kill adds BossGold 6.2961 to the earlier 1 and moves the game to level 1 with
		// stronger enemies.
		Assert.Equal(1 + 6.2961, GameStatic.Gold, 6);
		Assert.Equal(new float[] { -80, 0, 80 }, Enumerable.Range(0, 3).Select(i => Find("UI_Base_Store").transform.GetChild(i).localPosition.x).OrderBy(x => x));
	}

	[Fact]
	public void BossModeAndTimer()
	{
		GameStatic.MiniLevel = 10;
		GameStatic.PlayerLevel = 100;
		StartGame();
		Assert.True(Nobita.ScriptEnemies.isBoss);
		Host.Wait(10);
		// After 10 s about 20 s are left, so the boss timer is 30 s, and the time bar is clipped
		// by about a third (−10/30).
		Assert.InRange(UI.TimeBoss, 19.8f, 20.1f);
		Assert.InRange(Get<tk2dClippedSprite>("UI_Progress_Time").ClipRect.x, -0.34f, -0.32f);
		Host.Wait(20.2f);
		// Once the 30 s run out, the stage falls back to mini level 9 in endless mode. The boss
		// button then toggles between boss and endless.
		Assert.Equal(9, GameStatic.MiniLevel);
		Assert.False(Nobita.ScriptEnemies.isBoss);
		Assert.True(UI.isEndless);
		Click("UI_Btn_Boss");
		Assert.Equal(10, GameStatic.MiniLevel);
		Assert.False(UI.isEndless);
		Assert.True(Nobita.ScriptEnemies.isBoss);
		Click("UI_Btn_Boss");
		Assert.Equal(9, GameStatic.MiniLevel);
		Assert.True(UI.isEndless);
		Assert.False(Nobita.ScriptEnemies.isBoss);
		Click("UI_Btn_Boss");
		Host.Wait(10);
		Assert.InRange(UI.TimeBoss, 19.8f, 20.1f);
		Tap();
		Assert.Equal(1, GameStatic.Level);
		Assert.False(Find("UI_Btn_Boss").activeSelf);
	}

	[Fact]
	public void HeroAttacksEveryCooldown()
	{
		// Hero 0 gets y = 10, the level that IsEvolved and the cost tests read.
		GameStatic.HeroStatic[0] = new Vector3(1, 10, 0);
		StartGame();
		Heroes hero = Find("HeroParent_0").transform.GetChild(0).GetComponent<Heroes>();
		Enemy.CurrentHealth = 1e9;
		Host.Wait(2.1f);
		// The first shot lands by 2.1 s and the second by 4.1 s, each taking exactly
		// hero.GetDPS(), so the hero fires every 2 s. Its bullet is gone within a second.
		Assert.Equal(1e9 - hero.GetDPS(), Enemy.CurrentHealth, 3);
		Assert.Equal(1, Count("Bullet(Clone)"));
		Host.Wait(1);
		Assert.Equal(0, Count("Bullet(Clone)"));
		Host.Wait(1);
		Assert.Equal(1e9 - 2 * hero.GetDPS(), Enemy.CurrentHealth, 3);
	}

	[Fact]
	public void PlayerUpgradeAndTenLevels()
	{
		GameStatic.Gold = 1000;
		StartPlayed();
		Click("UI_Btn_Tab_1");
		Host.Wait(1.1f);
		Click("Btn_UpgradeNobita");
		// The first upgrade, level 1 to 2, costs 5 gold. Tap damage becomes level × 1.05^level = 2
		// × 1.1025.
		Assert.Equal(995, GameStatic.Gold);
		Assert.Equal(2, GameStatic.PlayerLevel);
		Assert.Equal(2 * 1.05 * 1.05, Formulas.Instance.TapDamage, 9);
		Assert.Equal(1, Count("Effect_LevelUp(Clone)"));
		Assert.False(Find("Btn_Upgrade10").activeSelf);
		Click("Btn_UpgradeNobita");
		Assert.True(Find("Btn_Upgrade10").activeSelf);
		// GetCostPlayerByLevel(l) prices the step from l to l+1. Ten levels from 3 therefore sum
		// levels 3 to 12 and end at 13.
		double cost10 = Enumerable.Range(3, 10).Sum(l => Formulas.Instance.GetCostPlayerByLevel(l));
		Assert.Equal(Utility.FormatNumber(cost10), Text("Txt_Cost10Player"));
		double gold = GameStatic.Gold;
		Click("Btn_Upgrade10");
		Assert.Equal(13, GameStatic.PlayerLevel);
		Assert.Equal(gold - cost10, GameStatic.Gold);
		Assert.Equal("LV.13", Text("Txt_LevelPlayer"));
		Host.Wait(1.1f);
		Click("Btn_UpgradeNobita");
		// After the next single upgrade to 14, the ten-level price restarts at 14.
		Assert.Equal(Utility.FormatNumber(Enumerable.Range(14, 10).Sum(l => Formulas.Instance.GetCostPlayerByLevel(l))), Text("Txt_Cost10Player"));
		Host.Wait(2.1f);
		// Without a press for 2.1 s the ten-level button hides again.
		Assert.False(Find("Btn_Upgrade10").activeSelf);
		// At level 14, 14 × 1.05^14 ≈ 27.7, which shows as 27.
		Assert.Equal("Tap DMG: 27", Text("Txt_Main_Dmg"));
		Assert.False(Find("TabGrid_2").activeSelf);
		Click("TabGrid_1");
		Assert.True(Find("Page_1").activeSelf);
		Assert.False(Find("Page_0").activeSelf);
		// With no hero set, the hero page shows 0 DPS.
		Assert.Equal("Hero DPS: 0", Text("Txt_Main_Dmg"));
	}

	[Fact]
	public void ActiveSkillHitsHidesAndComesBack()
	{
		GameStatic.PlayerSkinProperty[0] = new Vector4(1, 1, 140, 0);
		StartPlayed();
		Assert.Equal("ui_base_progress_11", Get<tk2dSprite>("UI_Skill_1").spriteName);
		Enemy.CurrentHealth = 1e9;
		Click("UI_Skill_1");
		Assert.False(Find("UI_Skill_1").activeSelf);
		Host.Wait(0.5f);
		// The skill deals tap damage times 210, here 1.05 × 210.
		Assert.Equal(1e9 - 1.05 * 210, Enemy.CurrentHealth, 6);
		// w holds the seconds left of a 600 s cooldown and counts down to 0, when the button comes
		// back.
		Assert.InRange(GameStatic.PlayerSkinProperty[0].w, 598, 600);
		Host.Wait(600, 0.25f);
		Assert.True(Find("UI_Skill_1").activeSelf);
		Assert.Equal(0, GameStatic.PlayerSkinProperty[0].w);
	}

	[Fact]
	public void SkillUnlockLabelsAndInfo()
	{
		GameStatic.PlayerLevel = 10;
		GameStatic.Gold = 3000;
		GameStatic.PlayerSkinProperty[2] = new Vector4(1, 5, 17, 0);
		StartPlayed();
		Click("UI_Btn_Tab_1");
		Assert.Equal("Unlock Skill", Text("Txt_Skill_1_Next"));
		// 2.78K is the unlock price, so 3000 − 2780 leaves 220 gold.
		Assert.Equal("2.78K", Text("Txt_Skill_1_Cost"));
		Click("Btn_Skill_1");
		Assert.Equal(220, GameStatic.Gold, 6);
		Assert.Equal(new Vector4(1, 1, 140, 0), GameStatic.PlayerSkinProperty[0]);
		Assert.Equal("Lv.1", Text("Txt_Skill_1_Level"));
		Assert.Equal("Lv Up\n+70", Text("Txt_Skill_1_Next"));
		Assert.Equal("Deals tap damage x 210", Text("Txt_Skill_1_Des"));
		Assert.False(Find("Skill_1_Mask").activeSelf);
		Click("Btn_Info_3");
		Assert.Equal("Skill Lv.5", Text("Txt_SkillTitle"));
		Assert.Equal("+32% critical chance", Text("Txt_SkillDesc"));
		Click("Btn_Info_1");
		Assert.Equal("Skill Lv.1", Text("Txt_SkillTitle"));
		Assert.Equal("Deals tap damage x 210", Text("Txt_SkillDesc"));
	}

	[Fact]
	public void ToastsStackAndFade()
	{
		StartPlayed();
		UI.MakeToast("first");
		Host.Frame(0.05f);
		UI.MakeToast("second");
		Host.Wait(0.3f);
		// Toasts sit 50 apart: the first at −75 and the second above it at −25. All are gone and
		// destroyed within 7 s.
		Assert.Equal(new float[] { -75, -25 }, UIController.ListToast.Select(t => t.transform.localPosition.y));
		Assert.Equal("second", UIController.ListToast[1].GetComponent<Toast>().TxtMessage.text);
		Host.Wait(7);
		Assert.Empty(UIController.ListToast);
		Assert.Equal(0, Count("Toast(Clone)"));
	}

	[Fact]
	public void BonusRewards()
	{
		StartPlayed();
		// Bonus 1 drops 10 coins worth 1 gold each, paid once they land. Bonus 6 gives a Dorayaki
		// and bonus 10 gives two Palladiums, each with a toast.
		Send("GameController", "ActiveSkillBonus", 1);
		Assert.Equal(10, Count("Coin(Clone)"));
		Host.Wait(1);
		Assert.Equal(10, GameStatic.Gold);
		Send("GameController", "ActiveSkillBonus", 6);
		Send("GameController", "ActiveSkillBonus", 10);
		Assert.Equal(1, GameStatic.Dorayaki);
		Assert.Equal(2, GameStatic.Palladium);
		Assert.Equal(new[] { "You have earned 1 Dorayaki !", "You have got 2 Palladiums!" }, UIController.ListToast.Select(t => t.GetComponent<Toast>().strMess));
		Send("GameController", "ActiveSkillBonus", 2);
		// Bonus 2 turns on isSkillActive[4] for 15 s and hides its canvas when done.
		Assert.True(Player.isSkillActive[4]);
		Assert.EndsWith("00:15", Get<TextMeshProUGUI>("UI_Text_Bonus").text);
		Host.Wait(15);
		Assert.False(Player.isSkillActive[4]);
		Assert.False(Find("UI_Canvas").activeSelf);
	}

	[Fact]
	public void OfflineGoldAfterTenMinutes()
	{
		// OfflineGold holds the last save time as DateTime.ToBinary. Setting it 15 minutes back
		// makes the start offer OfflineGold(15).
		PlayerPrefs.SetString("OfflineGold", DateTime.Now.AddMinutes(-15).ToBinary().ToString());
		StartPlayed();
		Host.Wait(2.1f);
		Assert.True(Find("UI_Base_OfflineGold").activeSelf);
		Click("Btn_OfflineGold");
		Assert.Equal(1, Count("Effect_Offline_Gold(Clone)"));
		// Gold stays 0 until the effect finishes a second later.
		Assert.Equal(0, GameStatic.Gold);
		Host.Wait(1);
		Assert.Equal(Formulas.Instance.OfflineGold(15), GameStatic.Gold);
		Assert.False(Find("UI_Base_OfflineGold").activeSelf);
	}

	[Fact]
	public void RewardVideo()
	{
		StartPlayed();
		RewardVideoGetway.RewardVideo_AdComplete();
		Assert.Equal(10000, GameStatic.Gold);
		Click("Btn_VideoAds");
		Assert.True(Find("Dialog_Message").activeSelf);
		Assert.Equal(DialogType.VideoAds, Get<Dialog_Message>("Dialog_Message").mType);
	}

	[Fact]
	public void AdWarningCountsDownThenShowsAnAd()
	{
		GameStatic.Level = 2;
		StartPlayed();
		string counting = Printed(() =>
		{
			Send("GameController", "AdWarning");
			Host.Wait(0.5f);
			// The warning slides UI_Ads in to x 40 and fills its bar to about half in 3 s, so the
			// ad shows around 6 s. The printed text tells whether it was shown, and the panel
			// returns to x 150.
			Assert.Equal(40, Find("UI_Ads").transform.localPosition.x);
			Host.Wait(2.5f);
			Assert.InRange(Get<EnergyBar>("UI_Ads").valueCurrent, 45, 55);
		});
		Assert.DoesNotContain("ad was shown", counting);
		Assert.Contains("an interstitial ad was shown", Printed(() => Host.Wait(3)));
		Assert.Equal(150, Find("UI_Ads").transform.localPosition.x);
	}

	[Fact]
	public void GiftTimerCountsDownAndIsSaved()
	{
		GameStatic.m_GiftTime = 3;
		StartPlayed();
		// Three seconds of gift time already read 00:02 once started. Reaching 0 swaps the timer
		// for the effect, and pausing saves the 0.
		Assert.Equal("00:02", Text("UI_GiftTime"));
		Assert.True(Find("UI_FirstPurchase").activeSelf);
		Host.Wait(3);
		Assert.Equal(0, GameStatic.m_GiftTime);
		Assert.True(Find("UI_Effect").activeSelf);
		Assert.False(Find("UI_GiftTime").activeSelf);
		Host.Pause(true);
		Assert.Equal(0, PlayerPrefs.GetInt("GiftTime"));
	}

	[Fact]
	public void AchievementNotice()
	{
		StartPlayed();
		GameStatic.SetAchievmentProcess(7, 999);
		Assert.False(Find("IconNotification").activeSelf);
		GameStatic.SetAchievmentProcess(7, 1);
		Assert.True(Find("IconNotification").activeSelf);
	}

	[Fact]
	public void TabsDialogsAndQuit()
	{
		GameStatic.HeroStatic[0] = new Vector3(1, 1, 0);
		StartPlayed();
		Click("UI_Btn_Tab_1");
		Host.Frame(0.05f);
		Assert.True(Find("Tab_1").activeSelf);
		Assert.False(Find("Tab_0").activeSelf);
		// An open tab lowers Camera_2D to depth −2, and closing it with a tap restores 0.
		Assert.Equal(-2, Get<Camera>("Camera_2D").depth);
		Assert.Equal("ui_base_btn_tabBtn13_2", Get<tk2dSprite>("UI_Btn_Tab_1").spriteName);
		Click("Btn_Info_0");
		Assert.True(Find("Dialog_NobitaInfomation").activeSelf);
		Click("TabGrid_2");
		Click("Btn_HeroInfo_7");
		// Hero 7 has no HeroStatic entry set, so its info dialog stays shut, while hero 0's opens.
		Assert.False(Find("Dialog_HeroesInfomation").activeSelf);
		Click("TabGrid_1");
		Click("Btn_HeroInfo_0");
		Assert.True(Find("Dialog_HeroesInfomation").activeSelf);
		Tap();
		Host.Frame(0.05f);
		Assert.False(Find("Tab_1").activeSelf);
		Assert.True(Find("Tab_0").activeSelf);
		Assert.Equal(0, Get<Camera>("Camera_2D").depth);
		Click("Btn_Setting");
		Assert.True(Find("Dialog_Setting").activeSelf);
		Host.Press(KeyCode.Escape);
		Host.Frame(0.05f);
		// Escape opens the quit dialog even while the setting dialog is open.
		Assert.True(Find("Dialog_Quit").activeSelf);
	}

	[Fact]
	public void PauseSchedulesTheComebackMessage()
	{
		StartPlayed();
		Host.Pause(true);
		// A pause schedules exactly one notice with one of four texts. The controller keeps its id
		// in the private LastNotificationId, which is read here by reflection.
		var sent = Assert.Single(LocalNotification.Scheduled);
		Assert.Contains(sent.Value, new[] { "We've missed you SO MUCH!", "Many beautiful things are waiting to your response!", "If you don't mind your money, no one will!", "Welcome back my friend" });
		object kept = typeof(NotificationController).GetField("LastNotificationId", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Get<NotificationController>("NotificationController"));
		Assert.Equal(sent.Key, kept);
	}

	[Fact]
	public void MarketBridgeRaisesMarketOpened()
	{
		// The first call, made with no handler attached, must not throw. The second raises
		// MarketOpened once.
		MicrosoftBridge.OpenMarket();
		int raised = 0;
		EventHandler handler = (sender, args) => raised++;
		MicrosoftBridge.MarketOpened += handler;
		MicrosoftBridge.OpenMarket();
		MicrosoftBridge.MarketOpened -= handler;
		Assert.Equal(1, raised);
	}

	[Fact]
	public void AnchorMovesToTheChosenPointOfTheSprite()
	{
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(10, 20, 0);
		tk2dSprite sprite = target.AddComponent<tk2dSprite>();
		sprite.scale = new Vector3(2, 1, 1);
		sprite.boundsCenter = new Vector3(100, 50, 0);
		// Anchor modes 0 to 8 run in rows from top left to bottom right. x is 10, 110 and 210 for
		// left, centre and right, and y is 120, 70 and 20 for top, middle and bottom of the target
		// sprite.
		Vector3[] expected = {
			new Vector3(10, 120, 0), new Vector3(110, 120, 0), new Vector3(210, 120, 0),
			new Vector3(10, 70, 0), new Vector3(110, 70, 0), new Vector3(210, 70, 0),
			new Vector3(10, 20, 0), new Vector3(110, 20, 0), new Vector3(210, 20, 0)
		};
		DoreamonAnchor[] anchors = Enumerable.Range(0, 9).Select(i => new GameObject("Anchor" + i).AddComponent<DoreamonAnchor>()).ToArray();
		for (int i = 0; i < 9; i++)
		{
			anchors[i].AnchorMode = (DoreamonAnchorPoint)i;
			anchors[i].m_Target = target;
		}
		Host.Frame(0.05f);
		Assert.Equal(expected, anchors.Select(a => a.transform.position));
	}

	[Fact]
	public void FormulasForTheFirstLevels()
	{
		Formulas f = Formulas.Instance;
		f.SetNewBaseHP(0);
		f.SetNewBossHP();
		f.SetNewBaseGold();
		f.SetNewTapDamage(10);
		f.SetNewCostPlayer(10);
		// At level 0 the boss has twice the base HP (58.09 = 2 × 29.045). 13 × 1.074^10 ≈ 26.5
		// comes back from GetCostPlayerByLevel as 27.
		Assert.Equal(29.045, f.BaseHP, 9);
		Assert.Equal(58.09, f.BossHP, 9);
		Assert.Equal(1, f.BaseGold);
		Assert.Equal(6.2961, f.BossGold, 9);
		Assert.Equal(10 * Math.Pow(1.05, 10), f.TapDamage, 9);
		Assert.Equal(13 * Math.Pow(1.074, 10), f.CostPlayer, 9);
		Assert.Equal(27, f.GetCostPlayerByLevel(10));
		Assert.Equal(104, f.GetUpgradeCostByLevel(0, 10));
		// The hero skill price is five times the upgrade price at level 10 (520 = 5 × 104).
		Assert.Equal(520, f.GetHeroCostBuySkill(0, 10));
		Assert.Equal(1, f.GetNextArtifactCost());
		Assert.Equal(1, f.GetArtifactUpgradeCost(GameStatic.ArtifactInfo[0]));
		Assert.Equal(8640, f.OfflineGold(10000), 9);
		Assert.Equal(2500, f.Gift1Hours());
		Assert.Equal(2500, f.FirstPurchase());
	}

	[Fact]
	public void GameStateIsStoredBeforeListenersHear()
	{
		GameState heard = (GameState)(-1);
		// The handler reads gameState itself, so it sees Game only if SetGameState stores the
		// state before raising OnStateChange.
		GameManager.Instance.OnStateChange += () => heard = GameManager.Instance.gameState;
		GameManager.Instance.SetGameState(GameState.Game);
		Assert.Equal(GameState.Game, heard);
	}

	[Fact]
	public void SignedOutReportsLetTheGameGoOn()
	{
		GameStatic.Gold = 1e6;
		GameStatic.PlayerLevel = 100;
		GameStatic.MiniLevel = 10;
		StartPlayed();
		Click("UI_Btn_Tab_1");
		Click("Btn_UpgradeNobita");
		// Both the level-up from 100 to 101 and a one-tap boss kill to level 1 must go through.
		Assert.Equal(101, GameStatic.PlayerLevel);
		Tap();
		Assert.Equal(1, GameStatic.Level);
	}

	[Fact]
	public void TutorialSteps()
	{
		GameStatic.Gold = 100;
		StartGame();
		Tap();
		// Each tutorial step moves m_Tutorial on by one from 2 to 5. The last click sets 100, the
		// same value a quit writes.
		Assert.Equal(2, GameStatic.m_Tutorial);
		Assert.True(Find("UI_Buttom_1").activeSelf);
		Click("UI_Btn_Tab_1");
		Assert.Equal(3, GameStatic.m_Tutorial);
		Click("Btn_UpgradeNobita");
		Assert.Equal(4, GameStatic.m_Tutorial);
		Assert.False(Find("Tab_1").activeSelf);
		Assert.False(Find("UI_Buttom_1").activeSelf);
		Assert.True(Find("UI_Buttom_3").activeSelf);
		Click("UI_Btn_Tab_1");
		Assert.Equal(5, GameStatic.m_Tutorial);
		Click("TabGrid_0");
		Assert.Equal(100, GameStatic.m_Tutorial);
		Assert.True(Find("UI_Buttom_1").activeSelf);
	}

	[Fact]
	public void EvolutionReloadsGamePlay()
	{
		StartPlayed();
		GameObject before = Find("GameController");
		Send("Nobita", "Evolution");
		// Evolution plays the reborn animation and shows the Evolution transition after 1.5 s. A
		// second later it reloads GamePlay with new objects.
		Assert.Equal("reborn", Player.skeletonAnimation.state.ToString());
		Assert.Equal(1, Count("Effect_Evolution(Clone)"));
		Host.Wait(1.5f);
		Assert.Equal("Evolution", Get<Transition>("MagicPrestige(Clone)").TxtTitle.text);
		Host.Wait(1);
		Assert.Equal("GamePlay", Host.SceneName);
		Assert.NotSame(before, Find("GameController"));
	}
}
