/*
 * Registers two scene builders with Host and creates each scene's objects in code. Make creates
 * objects and parents them. Button makes an object a tk2dUIItem that sends a named method to a
 * target, with an optional Index. DamageNumber, Effect, Banner and TransitionPrefab build objects
 * that Host.AsPrefab takes out of the scene so they can be copied later. Builders run while
 * Host.building is set, so AddComponent wakes no script and SetActive raises no events. LoadScene
 * wakes the active roots only after the builder returns, which is why fields can be wired in any
 * order. Objects built inactive stay asleep until something activates them.
 */
using System;
using System.IO;
using Spine.Unity;
using TMPro;
using UnityEngine;

/// <summary>
/// Does the engine's part of loading a scene: builds the Loading and GamePlay scenes in code and
/// wires every field the scripts read, as the inspector would. Art stays a blank placeholder.
/// </summary>
public static class Scenes
{
	/// <summary>What each skill does and how much a level adds, for its row and its info page.</summary>
	static readonly string[] SkillDescriptions = {
		"Deals tap damage x {1}", "Clone attacks {1} times/sec", "+{1}% critical chance",
		"+{1}% hero attack speed", "+{1}% tap damage", "{1}% monster gold per tap"
	};
	/// <summary>
	/// The per-level step of each skill, in the same order as SkillDescriptions. Entry i feeds the
	/// nextProperty of both info page i and skill row i, and the row's strNext text; for the first
	/// skill that text is "+70".
	/// </summary>
	static readonly int[] SkillSteps = { 70, 3, 3, 50, 30, 5 };

	public static void Register()
	{
		// Registering a name again would replace its builder, since the dictionary keeps the last
		// one.
		Host.RegisterScene("Loading", BuildLoading);
		Host.RegisterScene("GamePlay", BuildGamePlay);
	}

	/// <summary>Makes an object, under a parent and at a local position when given.</summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		// The GameObject constructor adds the object to Host.scene, so every object made here is
		// in the scene until AsPrefab removes it.
		GameObject go = new GameObject(name);
		// Parenting happens first so that the next line's position is relative to the parent. The
		// parent setter keeps the world position, which the next line then overwrites.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		// During a build, SetActive only records the flag, so a hidden object's scripts are not
		// woken by LoadScene.
		go.SetActive(active);
		return go;
	}

	static T Text<T>(string name, GameObject parent, bool active = true) where T : Component, new()
	{
		// Used for any component that needs its own child object, not only text; the level icon's
		// Icon sprite is made this way.
		return Make(name, parent, 0, 0, active).AddComponent<T>();
	}

	/// <summary>A clickable tk2d item that sends its method to the target, with an optional Index.</summary>
	static GameObject Button(string name, GameObject parent, GameObject target, string method, int index = -1, bool active = true)
	{
		// A button is always made at its parent's origin, so callers move it afterwards when it
		// needs another place.
		GameObject go = Make(name, parent, 0, 0, active);
		go.AddComponent<tk2dSprite>();
		tk2dUIItem item = go.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = target;
		item.SendMessageOnClickMethodName = method;
		// Index is added only when index is 0 or more, so -1 means the button has no Index
		// component.
		if (index >= 0) go.AddComponent<Index>()._Index = index;
		return go;
	}

	/// <summary>A floating damage number.</summary>
	static GameObject DamageNumber(string name)
	{
		GameObject go = Make(name);
		go.AddComponent<tk2dTextMesh>();
		go.AddComponent<HpScript>();
		// Taken out of the scene as a prefab; the Enemies body keeps a reference to it.
		return Host.AsPrefab(go);
	}

	static GameObject Effect(string name)
	{
		GameObject go = Make(name);
		go.AddComponent<SkeletonAnimation>();
		return Host.AsPrefab(go);
	}

	static TextAsset Data(string file)
	{
		// Data files are read from a Data folder beside the program's binaries, whatever the
		// working directory. A missing file throws while the scene is being built.
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", file)));
	}

	static void BuildLoading()
	{
		// FindGameObjectWithTag returns the first active object with a given tag, and this object
		// is found that way.
		GameObject life = Make("LifeCycleGame");
		life.tag = "LifeCycleGame";
		life.AddComponent<LifeCycleGame>();

		// The three tables are assigned before any script wakes, since LoadScene wakes objects
		// only after the builder returns.
		CSVReader csv = Make("CSVReader").AddComponent<CSVReader>();
		csv.csvGameLevel = Data("GameLevel.csv");
		csv.csvMonster = Data("Monster.csv");
		csv.csvActor = Data("Actor.csv");

		GameObject loading = Make("GameLoading");
		GameLoading scrLoading = loading.AddComponent<GameLoading>();
		scrLoading.TxtVRam = Text<TextMeshPro>("TxtVRam", loading);
		// Built hidden, so it is not active in the hierarchy and neither FindGameObjectWithTag nor
		// a command target finds it.
		scrLoading.Dialog_Quit = Make("Dialog_Quit", loading, 0, 0, false);
	}

	static void BuildGamePlay()
	{
		GameObject mainCamera = Make("Main Camera");
		mainCamera.tag = "MainCamera";
		// Only the main camera is tagged and set back 10 units on z; Camera_2D is left at the
		// origin with the default tag.
		mainCamera.transform.position = new Vector3(0, 0, -10);
		mainCamera.AddComponent<Camera>();
		Camera camera2D = Make("Camera_2D").AddComponent<Camera>();

		// GameController, UIController, SpawnController, EnergyBarController and SoundManager
		// share this object. Buttons that target it therefore reach all of them through
		// SendMessage, which calls the method on every component that has it.
		GameObject gc = Make("GameController");
		gc.tag = "GameController";
		GameController scrGame = gc.AddComponent<GameController>();
		UIController ui = gc.AddComponent<UIController>();
		SpawnController spawn = gc.AddComponent<SpawnController>();
		gc.AddComponent<EnergyBarController>();
		SoundManager sound = gc.AddComponent<SoundManager>();
		sound.Source = gc.AddComponent<AudioSource>();
		// Each of the four clip fields gets an empty AudioClip instead of staying null.
		sound.Au_1011 = new AudioClip(); sound.Au_1012 = new AudioClip(); sound.Au_1013 = new AudioClip(); sound.Au_1014 = new AudioClip();

		// Stage
		GameObject backgrounds = Make("Backgrounds");
		scrGame.Backgrounds = new GameObject[10];
		// The "00" format pads the number, so i = 0 gives bg_01 and i = 9 gives bg_10.
		for (int i = 0; i < 10; i++) scrGame.Backgrounds[i] = Make("bg_" + (i + 1).ToString("00"), backgrounds);
		scrGame.UI_Base_Store = Make("UI_Base_Store", null, 0, 500).transform;
		scrGame.EnemyStore = Make("EnemyStore", null, 150, 100).transform;
		scrGame.TxtMiniLevel = Text<TextMeshPro>("TxtMiniLevel", null);
		scrGame.UI_Base_Boss = Make("UI_Base_Boss");
		scrGame.UI_Base_Copper = Make("UI_Base_Copper", null, -250, 560);
		scrGame.UI_Txt_Gold = Text<TextMeshProUGUI>("UI_Txt_Gold", null);
		scrGame.UI_Spin = Button("UI_Spin", null, gc, "OnClickViewSpin");
		// Button placed the spin button at the origin, so it is moved to (-100,300) here.
		scrGame.UI_Spin.transform.localPosition = new Vector3(-100, 300, 0);

		GameObject levelIcon = Make("UI_LevelIcon");
		UIBaseLevelIcon scrIcon = levelIcon.AddComponent<UIBaseLevelIcon>();
		scrIcon.spriteParent = levelIcon.AddComponent<tk2dSprite>();
		scrIcon.spriteIcon = Text<tk2dSprite>("Icon", levelIcon);
		scrIcon.Txt_Level = Text<TextMeshPro>("Txt_Level", levelIcon);
		// AsPrefab also removes the Icon and Txt_Level children from the scene, so no live level
		// icon is left.
		scrGame.UI_LevelIcon = Host.AsPrefab(levelIcon);
		GameObject coin = Make("Coin");
		coin.AddComponent<CoinScript>();
		scrGame.CoinPrefabs = Host.AsPrefab(coin);
		// Doremi is a prefab with no component besides its Transform.
		scrGame.Doremi = Host.AsPrefab(Make("Doremi"));
		// Both banners use the MiniBoss script and differ only in name.
		scrGame.MiniBoss = Banner("MiniBoss");
		scrGame.Boss = Banner("Boss");
		scrGame.MagicStage = TransitionPrefab("MagicStage");

		// Enemy, heroes and the player
		GameObject enemy = Make("Enemy");
		enemy.AddComponent<EnemyHealth>();
		Enemies scrEnemies = Make("Body", enemy).AddComponent<Enemies>();
		// The damage numbers are prefabs outside the Enemy tree. When Enemy is copied, only
		// references into the copied tree are remapped, so every copy keeps pointing at these same
		// templates.
		scrEnemies.HpNormal = DamageNumber("HpNormal");
		scrEnemies.HpCrit = DamageNumber("HpCrit");
		spawn.EnemyPrefab = Host.AsPrefab(enemy);
		spawn.arrTransHeroesParent = new Transform[4];
		// Four hero slots in a row at y = 100, x = -300, -240, -180 and -120.
		for (int i = 0; i < 4; i++) spawn.arrTransHeroesParent[i] = Make("HeroParent_" + i, null, -300 + 60 * i, 100).transform;
		GameObject hero = Make("Hero");
		Heroes scrHero = hero.AddComponent<Heroes>();
		// StartAttack is the hero's own transform, so a copy of the hero prefab gets the copy's
		// own transform here.
		scrHero.StartAttack = hero.transform;
		scrHero.skeletonAnimation = hero.AddComponent<SkeletonAnimation>();
		scrHero.Bullet = Effect("Bullet");
		spawn.HeroPrefab = Host.AsPrefab(hero);

		// The player is a live scene object tagged Player, placed at (-150,100).
		GameObject player = Make("Nobita", null, -150, 100);
		player.tag = "Player";
		Nobita nobita = player.AddComponent<Nobita>();
		nobita.skeletonAnimation = player.AddComponent<SkeletonAnimation>();
		nobita.scrGameController = scrGame;
		nobita.energyBar = Make("UI_EnergyBar").AddComponent<EnergyBar>();
		nobita.MagicPrestige = TransitionPrefab("MagicPrestige");
		nobita.Effect_Sword = Effect("Effect_Sword");
		nobita.Effect_Sword_Crit = Effect("Effect_Sword_Crit");
		nobita.Effect_Tap = Effect("Effect_Tap");
		nobita.Effect_Evolution = Effect("Effect_Evolution");
		nobita.Effect_LevelUp = Effect("Effect_LevelUp");
		nobita.Effect_Doom = Effect("Effect_Doom");
		// The skill effects are hidden children of the player, so their positions follow it.
		nobita.Effect_Skill_3 = Make("Effect_Skill_3", player, 0, 0, false);
		nobita.Effect_Skill_5 = Make("Effect_Skill_5", player, 0, 0, false);
		nobita.Effect_Skill_6 = Make("Effect_Skill_6", player, 0, 0, false);
		// The auto-tap text is itself active, but its UI_AutoTap parent is hidden, so it is
		// inactive in the hierarchy until the parent is shown.
		nobita.UI_TextUGUI = Text<TextMeshProUGUI>("UI_TextAutoTap", Make("UI_AutoTap", null, 0, 0, false));
		GameObject clone = Make("NobitaClone");
		NobitaClone scrClone = clone.AddComponent<NobitaClone>();
		scrClone.skeletonAnimation = clone.AddComponent<SkeletonAnimation>();
		// The clone shares the player's Effect_Sword prefab. That prefab lies outside the clone
		// tree, so every copy of NobitaClone keeps this same reference.
		scrClone.Effect_Sword = nobita.Effect_Sword;
		nobita.NobitaClone = Host.AsPrefab(clone);

		// HUD
		ui.scrNobita = nobita;
		ui.Camera_2D = camera2D;
		ui.UI_Ads = Make("UI_Ads", null, 150, 0);
		// UI_Ads carries an EnergyBar, the same script the player's energy bar uses.
		ui.UI_Ads.AddComponent<EnergyBar>();
		GameObject frame = Make("UI_Frame");
		// The frame sprite is scaled to 7.2 by 12.8, and the anchor below uses this frame as its
		// target with Top_Center mode.
		frame.AddComponent<tk2dSprite>().scale = new Vector3(7.2f, 12.8f, 1);
		GameObject anchor = Make("AnchorUI");
		DoreamonAnchor scrAnchor = anchor.AddComponent<DoreamonAnchor>();
		scrAnchor.AnchorMode = DoreamonAnchorPoint.Top_Center;
		scrAnchor.m_Target = frame;
		ui.AnchorUI = anchor.transform;
		GameObject toast = Make("Toast");
		Toast scrToast = toast.AddComponent<Toast>();
		scrToast.SpriteToast = toast.AddComponent<tk2dSprite>();
		scrToast.TxtMessage = Text<TextMeshPro>("TxtMessage", toast);
		// The toast object and its TxtMessage child leave the scene together as a prefab.
		ui.Toast = Host.AsPrefab(toast);
		ui.Effect_Offline_Gold = Effect("Effect_Offline_Gold");
		ui.UI_Txt_DMG = Text<TextMeshPro>("UI_Txt_DMG", null);
		ui.UI_Txt_DPS = Text<TextMeshPro>("UI_Txt_DPS", null);
		// UI_Canvas starts hidden, so the bonus text under it is inactive too.
		ui.UI_Canvas = Make("UI_Canvas", null, 0, 0, false);
		ui.UI_Text_Bonus = Text<TextMeshProUGUI>("UI_Text_Bonus", ui.UI_Canvas);
		GameObject gift = Button("Btn_GiftOnline", null, gc, "OnClickViewGiftOnline");
		// The gift timer text and the hidden UI_Effect are children of the gift button.
		ui.UI_GiftTime = Text<TextMeshPro>("UI_GiftTime", gift);
		ui.UI_Effect = Make("UI_Effect", gift, 0, 0, false);
		// The first-purchase button starts hidden. The settings, achievement, VIP and video
		// buttons below are not kept in fields and can be reached only by name.
		ui.UI_FirstPurchase = Button("UI_FirstPurchase", null, gc, "OnClickViewFirstPurchase", -1, false);
		Button("Btn_Setting", null, gc, "OnClickViewSetiing");
		Button("Btn_Achievement", null, gc, "OnClickViewAchievement");
		Button("Btn_Vip", null, gc, "OnClickViewVip");
		Button("Btn_VideoAds", null, gc, "OnViewVideoAds");
		ui.UI_Btn_Boss = Button("UI_Btn_Boss", null, gc, "OnClickSwitchModeGame", -1, false);
		ui.UI_Progress_Time = Make("UI_Progress_Time", null, 0, 0, false);
		ui.UI_Progress_Time.AddComponent<tk2dClippedSprite>();
		Text<TextMeshPro>("UI_Txt_TimeBoss", ui.UI_Progress_Time);
		ui.UI_Skills = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// The six skill buttons send OnClickSkillSelected with Index 1 to 6, and each has a
			// hidden _Ready child.
			ui.UI_Skills[i] = Button("UI_Skill_" + (i + 1), null, gc, "OnClickSkillSelected", i + 1);
			Make("UI_Skill_" + (i + 1) + "_Ready", ui.UI_Skills[i], 0, 0, false);
		}

		ui.Dialog_FirstPurchase = Make("Dialog_FirstPurchase", null, 0, 0, false);
		ui.Dialog_GiftOnline = Make("Dialog_GiftOnline", null, 0, 0, false);
		ui.Dialog_Spin = Make("Dialog_Spin", null, 0, 0, false);
		ui.Dialog_Setting = Make("Dialog_Setting", null, 0, 0, false);
		ui.Dialog_Achievement = Make("Dialog_Achievement", null, 0, 0, false);
		ui.Dialog_NobitaInfomation = Make("Dialog_NobitaInfomation", null, 0, 0, false);
		ui.Dialog_SkillInfomation = Make("Dialog_SkillInfomation", null, 0, 0, false);
		Dialog_SkillInfomation skillInfo = ui.Dialog_SkillInfomation.AddComponent<Dialog_SkillInfomation>();
		TextMeshPro skillTitle = Text<TextMeshPro>("Txt_SkillTitle", ui.Dialog_SkillInfomation);
		TextMeshPro skillDesc = Text<TextMeshPro>("Txt_SkillDesc", ui.Dialog_SkillInfomation);
		// All six info pages are given the same Txt_SkillTitle and Txt_SkillDesc objects. Each
		// page has its own Index 0 to 5, description and step, in the same order as the skill
		// rows' IDSkill.
		skillInfo.Pages = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			skillInfo.Pages[i] = Make("SkillInfo_" + (i + 1), ui.Dialog_SkillInfomation, 0, 0, false);
			UIBaseNobitaInfomation info = skillInfo.Pages[i].AddComponent<UIBaseNobitaInfomation>();
			info.Index = i;
			info.UI_TxtTitle = skillTitle;
			info.UI_TxtDesc = skillDesc;
			info.strTitle = "Skill Lv.{1}";
			info.strDesc = SkillDescriptions[i];
			info.nextProperty = SkillSteps[i];
		}
		ui.Dialog_HeroesInfomation = Make("Dialog_HeroesInfomation", null, 0, 0, false);
		ui.Dialog_HeroesInfomation.AddComponent<Dialog_HeroesInfomation>();
		ui.Dialog_Message = Make("Dialog_Message", null, 0, 0, false);
		ui.Dialog_Message.AddComponent<Dialog_Message>();
		ui.Dialog_Quit = Make("Dialog_Quit", null, 0, 0, false);
		ui.Dialog_Vip = Make("Dialog_Vip", null, 0, 0, false);

		// Bottom bar: the three tab buttons, and the bottom buttons that the tutorial shows.
		GameObject bar = Make("UI_BottomBar", null, 0, -560);
		// The bar's collider covers 720 by 160 units around (0,-560).
		bar.AddComponent<Collider>().size = new Vector3(720, 160, 0);
		ui.UI_Btn_Tab = new tk2dSprite[3];
		// The tab buttons send OnClickSwitchTabs with Index 1 to 3; only their sprites are kept in
		// UI_Btn_Tab.
		for (int i = 0; i < 3; i++) ui.UI_Btn_Tab[i] = Button("UI_Btn_Tab_" + (i + 1), bar, gc, "OnClickSwitchTabs", i + 1).GetComponent<tk2dSprite>();
		// The three bottom buttons start hidden under the bar.
		scrGame.UI_Buttom_1 = Make("UI_Buttom_1", bar, 0, 0, false);
		scrGame.UI_Buttom_2 = Make("UI_Buttom_2", bar, 0, 0, false);
		scrGame.UI_Buttom_3 = Make("UI_Buttom_3", bar, 0, 0, false);

		// Tabs: 0 is the main panel, 1 the hero panel, 2 the Palladium panel, 3 the shop.
		ui.UI_Tabs = new[] { Make("Tab_0"), Panel("Tab_1"), Panel("Tab_2"), Panel("Tab_3") };
		// Tab_1 is the same object as UI_Tabs[1], not a copy.
		ui.Tab_1 = ui.UI_Tabs[1];
		BuildHeroTab(ui.UI_Tabs[1], nobita, spawn, gc);
		// The Palladium panel gets Tab2Controller, and the controller's text is wired in the same
		// statement.
		ui.UI_Tabs[2].AddComponent<Tab2Controller>().UI_Txt_Palladium = Text<TextMeshPro>("UI_Txt_Palladium", ui.UI_Tabs[2]);

		// Offline gold, notices, reward video, comeback notification
		GameObject offline = Make("UI_OfflineGold", null, -200, 200);
		OfflineGold scrOffline = offline.AddComponent<OfflineGold>();
		// The text is made in the scene and then turned into a prefab, so no live copy of it
		// remains.
		scrOffline.TextGold = Host.AsPrefab(Text<tk2dTextMesh>("TxtOfflineGold", null).gameObject);
		// OfflineGold and UIController share one Effect_Offline_Gold prefab.
		scrOffline.Effect_Offline_Gold = ui.Effect_Offline_Gold;
		scrOffline.UI_Base_OfflineGold = Make("UI_Base_OfflineGold", offline, 0, 0, false);
		// This button sends OnClickRevice to the OfflineGold object itself rather than to
		// GameController.
		Button("Btn_OfflineGold", scrOffline.UI_Base_OfflineGold, offline, "OnClickRevice");
		GameObject notice = Make("GameNotification");
		notice.AddComponent<GameNotification>().IconNotification = Make("IconNotification", notice, 0, 0, false);
		Make("RewardVideoListener").AddComponent<RewardVideoListener>();
		Make("NotificationController").AddComponent<NotificationController>();
	}

	/// <summary>A tab panel: hidden, with a body that catches clicks and a Mask strip above it.</summary>
	static GameObject Panel(string name)
	{
		// A panel starts hidden at y = -250, with a 720 by 460 collider body. Its Mask strip, 100
		// units tall, sits 300 units above, at world y = 50.
		GameObject panel = Make(name, null, 0, -250, false);
		panel.AddComponent<Collider>().size = new Vector3(720, 460, 0);
		GameObject mask = Make(name + "_Mask", panel, 0, 300);
		mask.layer = LayerMask.NameToLayer("Mask");
		mask.AddComponent<Collider>().size = new Vector3(720, 100, 0);
		return panel;
	}

	static void BuildHeroTab(GameObject tab, Nobita nobita, SpawnController spawn, GameObject gc)
	{
		// Tab1Controller is on the panel itself, so buttons that target tab reach it through
		// SendMessage.
		Tab1Controller tab1 = tab.AddComponent<Tab1Controller>();
		tab1.scrNobita = nobita;
		tab1.scrSpawnController = spawn;
		// Set to an empty array rather than left null.
		tab1.Txt_SkillDescription = new TextMeshPro[0];
		tab1.TabsContent = new GameObject[5];
		// Page_0 to Page_4 are active children of the panel, so they wake when the panel is shown.
		for (int i = 0; i < 5; i++) tab1.TabsContent[i] = Make("Page_" + i, tab);
		GameObject page0 = tab1.TabsContent[0];
		// Upgrade messages go to the tab object, where Tab1Controller has them; the info buttons
		// send to GameController instead.
		tab1.UI_BtnUpgradeNobita = Button("Btn_UpgradeNobita", page0, tab, "OnClickUpgradePlayer").GetComponent<tk2dSprite>();
		// The x10 upgrade button starts hidden, and its cost text is its child.
		tab1.UI_Btn_10 = Button("Btn_Upgrade10", page0, tab, "OnClickUpgradePlayer10", -1, false);
		tab1.Txt_Cost10Player = Text<TextMeshPro>("Txt_Cost10Player", tab1.UI_Btn_10);
		// These three texts belong to the panel rather than to a page.
		tab1.Txt_Main_Dmg = Text<TextMeshPro>("Txt_Main_Dmg", tab);
		tab1.Txt_Main_Desc = Text<TextMeshPro>("Txt_Main_Desc", tab);
		tab1.Txt_Main_Gold = Text<TextMeshPro>("Txt_Main_Gold", tab);
		tab1.Txt_LevelPlayer = Text<TextMeshPro>("Txt_LevelPlayer", page0);
		tab1.Txt_DamagePlayer = Text<TextMeshPro>("Txt_DamagePlayer", page0);
		tab1.Txt_CostPlayer = Text<TextMeshPro>("Txt_CostPlayer", page0);
		tab1.Txt_DamageNext = Text<TextMeshPro>("Txt_DamageNext", page0);
		Button("Btn_Info_0", page0, gc, "OnClickViewInformation", 0);

		// The tab grid: page 0 is the player's, pages 1 to 4 the base heroes', whose icons show as
		// they are unlocked.
		tab1.UI_TabGrid = Make("UI_TabGrid", tab);
		// TabGrid_0 is at x = -268. The other four follow at -168, -68, 32 and 132, all at y =
		// -200, and start hidden.
		Button("TabGrid_0", tab, tab, "OnClickTabGrid", 0).transform.localPosition = new Vector3(-268, -200, 0);
		tab1.UI_Base_Icons = new tk2dSprite[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject item = Button("TabGrid_" + (i + 1), tab, tab, "OnClickTabGrid", i + 1, false);
			item.transform.localPosition = new Vector3(-168 + 100 * i, -200, 0);
			tab1.UI_Base_Icons[i] = item.GetComponent<tk2dSprite>();
			// The hero info buttons pass Index 0, 7, 14 and 21 and are named after it; for
			// example, i = 2 gives Btn_HeroInfo_14 on Page_3.
			Button("Btn_HeroInfo_" + (7 * i), tab1.TabsContent[i + 1], gc, "OnClickViewHeroesInfomation", 7 * i);
		}

		// The player level needed for each of the six skills, in row order.
		int[] levelRequire = { 10, 25, 50, 100, 200, 400 };
		for (int i = 0; i < 6; i++)
		{
			// Rows step 60 units down from Page_0's origin, so Skill_1 is at 0 and Skill_6 at
			// -300.
			GameObject row = Make("Skill_" + (i + 1), page0, 0, -60 * i);
			UIBaseSkill skill = row.AddComponent<UIBaseSkill>();
			skill.IDSkill = i;
			skill.Mask = Make("Skill_" + (i + 1) + "_Mask", row);
			// Each row's upgrade button targets the row, where UIBaseSkill has
			// OnClickUpgradeSkill.
			skill.UI_Btn = Button("Btn_Skill_" + (i + 1), row, row, "OnClickUpgradeSkill").GetComponent<tk2dSprite>();
			skill.Txt_Level = Text<TextMeshPro>("Txt_Skill_" + (i + 1) + "_Level", row);
			skill.Txt_Cost = Text<TextMeshPro>("Txt_Skill_" + (i + 1) + "_Cost", row);
			skill.Txt_Next = Text<TextMeshPro>("Txt_Skill_" + (i + 1) + "_Next", row);
			skill.Txt_Des = Text<TextMeshPro>("Txt_Skill_" + (i + 1) + "_Des", row);
			skill.strDes = SkillDescriptions[i];
			skill.strNext = "+" + SkillSteps[i];
			skill.levelRequire = levelRequire[i];
			skill.nextProperty = SkillSteps[i];
			// Info buttons 1 to 6 send the same OnClickViewInformation as Btn_Info_0, with the
			// skill number as Index.
			Button("Btn_Info_" + (i + 1), row, gc, "OnClickViewInformation", i + 1);
		}
	}

	/// <summary>A boss banner whose two halves slide in and out.</summary>
	static GameObject Banner(string name)
	{
		GameObject banner = Make(name);
		MiniBoss scrBanner = banner.AddComponent<MiniBoss>();
		// The two halves sit 20 units above and 20 units below the banner's centre.
		scrBanner.Sprite_1 = Make(name + "_1", banner, 0, 20);
		scrBanner.Sprite_2 = Make(name + "_2", banner, 0, -20);
		return Host.AsPrefab(banner);
	}

	static GameObject TransitionPrefab(string name)
	{
		GameObject go = Make(name);
		Transition scrTransition = go.AddComponent<Transition>();
		scrTransition.skeletonAnimation = go.AddComponent<SkeletonAnimation>();
		// The title text is a child, so it leaves the scene with the prefab.
		scrTransition.TxtTitle = Text<TextMeshPro>("TxtTitle", go);
		return Host.AsPrefab(go);
	}
}
