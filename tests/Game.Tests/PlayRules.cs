/*
 * Drives the running game through the GameTest helpers and checks the shared GameStatic state,
 * spawned clones and panel visibility. Each fact seeds GameStatic or PlayerPrefs before
 * StartPlayed, so those values are in place when play begins. Values changed after that point only
 * affect later taps, clicks and waits. Timed rules are checked by advancing Host.Wait and then
 * reading counters, cooldowns and positions. Several facts read AchievmentProcess entries to tell
 * whether a branch ran.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that tapping, the stage, skills and the panels rest on.</summary>
public class PlayRules : GameTest
{
	[Fact]
	public void CritRollAtOrBelowTheChanceCrits()
	{
		StartPlayed();
		// With the chance at 1, every roll is at or below it, so the tap spawns one crit popup and
		// entry 13 becomes 1.
		GameStatic.PlayerCritChance = 1;
		Tap();
		Assert.Equal(1, Count("HpCrit(Clone)"));
		Assert.Equal(1, GameStatic.AchievmentProcess[13]);
		// At 0 the roll is above the chance, so the next tap spawns the normal popup and entry 13
		// stays at 1.
		GameStatic.PlayerCritChance = 0;
		Tap();
		Assert.Equal(1, Count("HpNormal(Clone)"));
		Assert.Equal(1, GameStatic.AchievmentProcess[13]);
	}

	[Fact]
	public void EnergyIsCappedAt100AndDrainsTo0()
	{
		StartPlayed();
		// The repeating drain is stopped first so 95 cannot fall before the tap; the assert then
		// sees only the cap on the tap's gain.
		Player.CancelInvoke("EnergybarController");
		Player.energyBar.valueCurrent = 95;
		Tap();
		Assert.Equal(100, Player.energyBar.valueCurrent);
		Player.energyBar.valueCurrent = 15;
		// The drain restarts every 0.2 s, so it runs at 0, 0.2 and 0.4 s within the 0.5 s wait;
		// those calls must bring 15 to exactly 0 without going below it.
		Player.InvokeRepeating("EnergybarController", 0, 0.2f);
		Host.Wait(0.5f);
		Assert.Equal(0, Player.energyBar.valueCurrent);
	}

	[Fact]
	public void TapOnAColliderDoesNotAttack()
	{
		StartPlayed();
		double health = Enemy.CurrentHealth;
		// The point (0, -560) lands on a collider, so both health and entry 7 must stay unchanged.
		Tap(0, -560);
		Assert.Equal(health, Enemy.CurrentHealth);
		Assert.Equal(0, GameStatic.AchievmentProcess[7]);
	}

	[Fact]
	public void AutoTapBlocksTheTapButSkill6StillPays()
	{
		StartPlayed();
		double health = Enemy.CurrentHealth;
		// Auto mode stops the tap from dealing damage, yet active skill index 5 still drops three
		// coins and adds 0.15 to entry 1.
		Player.isAuto = true;
		Player.isSkillActive[5] = true;
		Tap();
		Assert.Equal(health, Enemy.CurrentHealth);
		Assert.Equal(3, Count("Coin(Clone)"));
		Assert.Equal(0.15, GameStatic.AchievmentProcess[1], 6);
	}

	[Fact]
	public void EndlessModeKeepsTheMiniLevel()
	{
		GameStatic.MiniLevel = 10;
		GameStatic.PlayerLevel = 100;
		StartPlayed();
		// After UI_Btn_Boss, the kill leaves MiniLevel at 9 instead of advancing, the next enemy
		// is not a boss, and entry 0 counts one kill.
		Click("UI_Btn_Boss");
		Tap();
		Assert.Equal(9, GameStatic.MiniLevel);
		Assert.False(Nobita.ScriptEnemies.isBoss);
		Assert.Equal(1, GameStatic.AchievmentProcess[0]);
	}

	[Fact]
	public void FifthBossOpensTheNextStage()
	{
		GameStatic.Level = 4;
		GameStatic.MiniLevel = 10;
		GameStatic.PlayerLevel = 200;
		// Level 4 at MiniLevel 10 spawns a boss; reading the timer between 44.8 and 45 allows for
		// the frames before the read.
		GameStatic.Artifacts[22] = new Vector3(1, 0, 0.5f);
		StartPlayed();
		Assert.Equal(1, Count("Boss(Clone)"));
		Assert.InRange(UI.TimeBoss, 44.8f, 45);
		// Killing the fifth boss raises Level to 5, hides the timer, swaps bg_01 for bg_02 and
		// shows the stage title; after 1.1 s the transition clone is gone and the scene is
		// unchanged.
		Tap();
		Assert.Equal(5, GameStatic.Level);
		Assert.Equal(1, GameStatic.AchievmentProcess[6]);
		Assert.Equal(1, GameStatic.AchievmentProcess[2]);
		Assert.False(Find("UI_Progress_Time").activeSelf);
		Assert.Equal("Thorn Castle", Get<Transition>("MagicStage(Clone)").TxtTitle.text);
		Assert.True(Find("bg_02").activeSelf);
		Assert.False(Find("bg_01").activeSelf);
		Host.Wait(1.1f);
		Assert.Equal(0, Count("MagicStage(Clone)"));
		Assert.Equal("GamePlay", Host.SceneName);
	}

	[Fact]
	public void AnEnemyDiesOnce()
	{
		StartPlayed();
		EnemyHealth health = Enemy;
		Enemies enemy = Nobita.ScriptEnemies;
		// The second Death call on the same health must be ignored, so entry 0 counts one kill,
		// MiniLevel moves 1 to 2 once, and a new Enemies instance replaces the old one.
		enemy.Death(health);
		enemy.Death(health);
		Assert.Equal(1, GameStatic.AchievmentProcess[0]);
		Assert.Equal(2, GameStatic.MiniLevel);
		Assert.NotSame(enemy, Nobita.ScriptEnemies);
	}

	[Fact]
	public void FirstLevelShowsTwoIconsAndNoPresent()
	{
		StartPlayed();
		// Waiting 61 s in 0.25 s steps on the first level, the store holds two icons, no Doremi
		// present spawns and UI_Spin stays at x -100.
		Host.Wait(61, 0.25f);
		Assert.Equal(2, Find("UI_Base_Store").transform.childCount);
		Assert.Equal(0, Count("Doremi(Clone)"));
		Assert.Equal(-100, Find("UI_Spin").transform.localPosition.x);
	}

	[Fact]
	public void SavedCooldownIsResumed()
	{
		// Here w holds 5 s of saved cooldown; skill 2 stays hidden until it counts down, giving 1
		// to 2 s left after 4 s and 0 after another 1.1 s.
		GameStatic.PlayerSkinProperty[1] = new Vector4(1, 1, 7, 5);
		StartPlayed();
		Assert.False(Find("UI_Skill_2").activeSelf);
		Host.Wait(4);
		Assert.InRange(GameStatic.PlayerSkinProperty[1].w, 1, 2);
		Host.Wait(1.1f);
		Assert.True(Find("UI_Skill_2").activeSelf);
		Assert.Equal(0, GameStatic.PlayerSkinProperty[1].w);
	}

	[Fact]
	public void CloneHitsThreeHundredTimesThenGoes()
	{
		GameStatic.PlayerSkinProperty[1] = new Vector4(1, 0, 7, 0);
		StartPlayed();
		// A health of 1e9 keeps the enemy alive, so every clone hit shows: 300 × 1.05 = 315 off,
		// checked to three decimals.
		Enemy.CurrentHealth = 1e9;
		Click("UI_Skill_2");
		Assert.Equal(1, Count("NobitaClone(Clone)"));
		Host.Wait(31.1f, 0.1f);
		Assert.Equal(1e9 - 300 * 1.05, Enemy.CurrentHealth, 3);
		Host.Wait(0.5f);
		Assert.Equal(0, Count("NobitaClone(Clone)"));
	}

	[Fact]
	public void TimedSkillBoostsTapDamageForItsTime()
	{
		GameStatic.PlayerSkinProperty[4] = new Vector4(1, 1, 70, 0);
		StartPlayed();
		// The skill doubles tap damage to 1.05 × 2 = 2.1 for 30 s, then it drops back to 1.05
		// while w still counts down from about 3570.
		Click("UI_Skill_5");
		Assert.Equal(1.05 * 2, Player.GetTapDamage(), 9);
		Assert.True(Find("Effect_Skill_5").activeSelf);
		Host.Wait(30);
		Assert.Equal(1.05, Player.GetTapDamage(), 9);
		Assert.InRange(GameStatic.PlayerSkinProperty[4].w, 3569, 3571);
	}

	[Fact]
	public void HeroSpeedSkillShortensTheCooldown()
	{
		GameStatic.HeroStatic[0] = new Vector3(1, 10, 0);
		StartPlayed();
		// With speed skill index 3 active, the hero animates at 1.5× and lands exactly two hits of
		// GetDPS within 2.1 + 1.35 = 3.45 s.
		Player.isSkillActive[3] = true;
		Enemy.CurrentHealth = 1e9;
		Heroes hero = Find("HeroParent_0").transform.GetChild(0).GetComponent<Heroes>();
		Host.Wait(2.1f);
		Assert.Equal(1.5f, hero.skeletonAnimation.timeScale);
		Host.Wait(1.35f);
		Assert.Equal(1e9 - 2 * hero.GetDPS(), Enemy.CurrentHealth, 3);
	}

	[Fact]
	public void SkillUpgradeNeedsGoldAndLevelUpTo20()
	{
		// Level 9 is below the Lv.10 unlock and gives the level toast; at level 10, 100 gold gives
		// the gold toast; at y = 20, even 1e300 gold buys nothing and the text reads Maximum.
		GameStatic.PlayerLevel = 9;
		GameStatic.Gold = 1e6;
		StartPlayed();
		Click("UI_Btn_Tab_1");
		Assert.Equal("Unlock at\nLv.10", Get<TMPro.TextMeshPro>("Txt_Skill_1_Next").text);
		Click("Btn_Skill_1");
		Assert.Equal("Not yet at player level required to unlock !", UIController.ListToast.Last().GetComponent<Toast>().strMess);
		GameStatic.PlayerLevel = 10;
		GameStatic.Gold = 100;
		Click("Btn_Skill_1");
		Assert.Equal("Not Enough Gold !", UIController.ListToast.Last().GetComponent<Toast>().strMess);
		Assert.Equal(0, GameStatic.PlayerSkinProperty[0].x);
		GameStatic.PlayerSkinProperty[0] = new Vector4(1, 20, 140, 0);
		GameStatic.Gold = 1e300;
		Click("Btn_Skill_1");
		Assert.Equal(20, GameStatic.PlayerSkinProperty[0].y);
		Assert.Equal(1e300, GameStatic.Gold);
		Assert.Equal("Maximum", Text("Txt_Skill_1_Next"));
	}

	[Fact]
	public void PlayerUpgradeShortOfGoldAndSlowSecondClick()
	{
		// The 1.1 s waits keep the clicks apart; two upgrades take level to 3 and spend 11 of the
		// 12 gold, so the third click is refused with 1 gold left.
		GameStatic.Gold = 12;
		StartPlayed();
		Click("UI_Btn_Tab_1");
		Host.Wait(1.1f);
		Click("Btn_UpgradeNobita");
		Host.Wait(1.1f);
		Click("Btn_UpgradeNobita");
		Assert.Equal(3, GameStatic.PlayerLevel);
		Assert.False(Find("Btn_Upgrade10").activeSelf);
		Click("Btn_UpgradeNobita");
		Assert.Equal(3, GameStatic.PlayerLevel);
		Assert.Equal(1, GameStatic.Gold);
		Assert.Equal("Not Enough Gold !", UIController.ListToast.Last().GetComponent<Toast>().strMess);
	}

	[Fact]
	public void PanelsCloseOnNothingOrMaskOnly()
	{
		GameStatic.Palladium = 3;
		StartPlayed();
		Click("UI_Btn_Tab_2");
		Assert.Equal("3", Text("UI_Txt_Palladium"));
		// A tap at (0, -250) inside the panel keeps it open, while (0, 50) hits the mask and
		// closes it; opening tab 1 closes tab 3.
		Tap(0, -250);
		Assert.True(Find("Tab_2").activeSelf);
		Tap(0, 50);
		Assert.False(Find("Tab_2").activeSelf);
		Click("UI_Btn_Tab_3");
		Click("UI_Btn_Tab_1");
		Assert.False(Find("Tab_3").activeSelf);
		Tap();
		Assert.False(Find("Tab_1").activeSelf);
	}

	[Fact]
	public void OfflineGoldUnderTenMinutesStaysHidden()
	{
		// The stored time is a DateTime.ToBinary string; 9.5 minutes is under ten, so the offline
		// gold panel stays hidden at x -200.
		PlayerPrefs.SetString("OfflineGold", DateTime.Now.AddMinutes(-9.5).ToBinary().ToString());
		StartPlayed();
		Host.Wait(2.1f);
		Assert.False(Find("UI_Base_OfflineGold").activeSelf);
		Assert.Equal(-200, Find("UI_OfflineGold").transform.localPosition.x);
	}

	[Fact]
	public void AdsAreSkippedOrStopped()
	{
		// The warning is skipped on level 1 and when ads are removed; pausing mid-countdown stops
		// it, so nothing prints and UI_Ads stays at x 150.
		GameStatic.Level = 1;
		StartPlayed();
		Send("GameController", "AdWarning");
		Host.Wait(1);
		Assert.Equal(150, Find("UI_Ads").transform.localPosition.x);
		GameStatic.Level = 2;
		GameStatic.m_RemoveAds = 1;
		Send("GameController", "AdWarning");
		Host.Wait(1);
		Assert.Equal(150, Find("UI_Ads").transform.localPosition.x);
		GameStatic.m_RemoveAds = 0;
		Assert.DoesNotContain("ad was shown", Printed(() =>
		{
			Send("GameController", "AdWarning");
			Host.Wait(2);
			Host.Pause(true);
			Host.Wait(6);
		}));
		Assert.Equal(150, Find("UI_Ads").transform.localPosition.x);
	}

	[Fact]
	public void GiftTimerCancelsAndFirstPurchaseHides()
	{
		GameStatic.m_FirstPurchase = 2;
		StartPlayed();
		Assert.False(Find("UI_FirstPurchase").activeSelf);
		// With m_FirstPurchase at 2 its icon is hidden, and Auto_Cancel halts the gift countdown,
		// so m_GiftTime is unchanged after 3 s.
		Send("GameController", "Auto_Cancel");
		int left = GameStatic.m_GiftTime;
		Host.Wait(3);
		Assert.Equal(left, GameStatic.m_GiftTime);
	}

	[Fact]
	public void AchievementNoticeHidesWhenNoneIsReached()
	{
		StartPlayed();
		// Reaching the entry-0 goal shows the notice; after moving to level 1 with 0 progress,
		// none is reached and it hides.
		GameStatic.SetAchievmentProcess(0, 100);
		Assert.True(Find("IconNotification").activeSelf);
		GameStatic.AchievmentLevel[0] = 1;
		GameStatic.SetAchievmentProcess(0, 0);
		Assert.False(Find("IconNotification").activeSelf);
	}
}
