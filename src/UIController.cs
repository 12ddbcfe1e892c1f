/*
 * Drives the main game HUD from the object that also holds GameController. It stacks toasts,
 * switches tabs, fires the six skill buttons and starts their cooldowns through
 * EnergyBarController, and opens dialogs. It also runs the boss timer, timed bonus banners, the
 * countdown before an interstitial ad and the gift countdown. State comes from and goes to
 * GameStatic. Timers are chains of Invoke calls that reschedule themselves, plus coroutines.
 * Update rewrites the damage texts, the visibility of tab 0 and the 2D camera depth every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Heyzap;
using UnityEngine;
using Spine.Unity;
using UnityEngine.SocialPlatforms;

public class UIController : MonoBehaviour {
	public GameObject UI_Ads;
	public float TimeBoss = 30;
	public GameObject Toast;
	public Transform AnchorUI;
	/// <summary>
	/// Static, so the toast stack is shared by all instances and outlives scene objects. Toasts are
	/// held in creation order.
	/// </summary>
	public static List<GameObject>ListToast = new List<GameObject>();
	
	public Nobita scrNobita;
	public Camera Camera_2D;
	
	public GameObject[] UI_Skills;
	public GameObject[] UI_Tabs;

	public GameObject Effect_Offline_Gold;

	public GameObject Dialog_FirstPurchase;
	public GameObject Dialog_GiftOnline;
	public GameObject Dialog_Spin;
	public GameObject Dialog_Setting;
	public GameObject Dialog_Achievement;
	public GameObject Dialog_NobitaInfomation;
	public GameObject Dialog_SkillInfomation;
	public GameObject Dialog_HeroesInfomation;
	public GameObject Dialog_Message;
	public GameObject Dialog_Quit;
	public GameObject Dialog_Vip;

	public tk2dSprite[] UI_Btn_Tab;
	public GameObject UI_Btn_Boss;
	public GameObject UI_Progress_Time;
	public GameObject Tab_1;
	public TMPro.TextMeshPro UI_Txt_DMG;
	public TMPro.TextMeshPro UI_Txt_DPS;
	public GameObject UI_Canvas;
	public TMPro.TextMeshProUGUI UI_Text_Bonus;
	public TMPro.TextMeshPro UI_GiftTime;
	public GameObject UI_Effect;
	public GameObject UI_FirstPurchase;

	/// <summary>
	/// Pushes existing toasts down to make room at y -25. With 3 toasts, index 2 moves to -75,
	/// index 1 to -125 and index 0 to -175. The newest toast therefore always sits just below the
	/// new one.
	/// </summary>
	public static void RefreshToastList()
	{
		if (ListToast.Count > 0) {
			for (int i = ListToast.Count - 1; i >= 0; i--) {
				ListToast [i].transform.DOLocalMoveY (-25 + (ListToast.Count - i) * (-50), 0.2f)
					.SetEase (Ease.Linear);
			}
		}
	}

	public int GetLastItemIndexToast()
	{
		// The count is also the index the next toast will get in ListToast.
		return ListToast.Count;
	}

	public void MakeToast(string _mess)
	{
		// The refresh has to run before the new toast is added, or the new one would be pushed
		// down as well.
		RefreshToastList ();
		GameObject newToast = Instantiate (Toast);
		newToast.transform.parent = AnchorUI;
		// The toast spawns off-screen at x -1000 and slides in to x 0 over 0.1 s.
		newToast.transform.localPosition = new Vector3 (-1000, -25, -90);
		newToast.transform.DOLocalMoveX (0, 0.1f)
			.SetEase (Ease.Linear);
		newToast.GetComponent<Toast> ().strMess = _mess;
		ListToast.Add (newToast);
	}

	public bool isEndless;
	GameController scrGameController;

	void Start()
	{
		scrGameController = gameObject.GetComponent<GameController> ();
		// Restores the six skill buttons after loading. For an unlocked skill, w 0 means ready, so
		// the button is shown. Any other w hides the button and restarts its cooldown with w as
		// the remaining value.
		for (int i = 0; i < 6; i++) {
			if (GameStatic.PlayerSkinProperty [i].x != 0) {
				if (GameStatic.PlayerSkinProperty [i].w == 0) {
					UI_Skills [i].GetComponent<tk2dSprite> ().SetSprite ("ui_base_progress_11");
					UI_Skills [i].transform.GetChild (0).gameObject.SetActive (true);
				} else {
					UI_Skills [i].SetActive (false);
					UI_Skills [i].GetComponent<tk2dSprite> ().SetSprite ("ui_base_progress_11");
					UI_Skills [i].transform.GetChild (0).gameObject.SetActive (true);
					GetComponent<EnergyBarController> ().DeActiveAndCoolDown (i, (int)GameStatic.PlayerSkinProperty [i].w);
				}
			}
		}
		GiftTime_Invoke ();
		CheckFirstPurchase ();
		Social.localUser.Authenticate((success) => {});
	}
	private static Action<bool> ti;
	void OnApplicationPause(bool statusPause)
	{
		if (statusPause) {
			// On pause, a running ad countdown stops and its panel slides back out to x 150, so
			// the ad is not shown.
			if (coroutineAd != null) {
				StopCoroutine (coroutineAd);
				UI_Ads.transform.DOLocalMoveX (150, 0.5f).SetEase (Ease.Linear);
			}
		} else {
			
			MakeToast ("");
		}
	}

	public void CheckFirstPurchase()
	{
		// A value of 2 hides the first-purchase button, and any other value shows it.
		if (GameStatic.m_FirstPurchase != 2) {
			UI_FirstPurchase.SetActive (true);
		} else {
			UI_FirstPurchase.SetActive (false);
		}
	}

	public void OnClickSwitchTabs(tk2dUIItem uiitem)
	{
		// During tutorial steps 2 and 4, switching tabs fires a close event and then an open
		// event.
		if (GameStatic.m_Tutorial == 2 || GameStatic.m_Tutorial == 4) {
			EventManager.FireOnTutorialClose ();
			EventManager.FireOnTutorialOpen ();
		}
		int index = uiitem.gameObject.GetComponent<Index> ()._Index;
		SwitchTabs (index);
	}

	/// <summary>
	/// Indices 1 to 3 show the matching tab and mark its button with the "_2" sprite while the
	/// others get "_1". Any other index does nothing, and tab 0 is handled by Update.
	/// </summary>
	public void SwitchTabs(int index)
	{
		switch (index) {
		case 1:
			HideAllTab ();
			UI_Tabs [1].SetActive (true);
			UI_Btn_Tab [0].SetSprite ("ui_base_btn_tabBtn13_2");
			UI_Btn_Tab [1].SetSprite ("ui_base_btn_tabBtn14_1");
			UI_Btn_Tab [2].SetSprite ("ui_base_btn_tabBtn15_1");
			break;
		case 2:
			HideAllTab ();
			UI_Tabs [2].SetActive (true);
			UI_Btn_Tab [0].SetSprite ("ui_base_btn_tabBtn13_1");
			UI_Btn_Tab [1].SetSprite ("ui_base_btn_tabBtn14_2");
			UI_Btn_Tab [2].SetSprite ("ui_base_btn_tabBtn15_1");
			break;
		case 3:
			HideAllTab ();
			UI_Tabs [3].SetActive (true);
			UI_Btn_Tab [0].SetSprite ("ui_base_btn_tabBtn13_1");
			UI_Btn_Tab [1].SetSprite ("ui_base_btn_tabBtn14_1");
			UI_Btn_Tab [2].SetSprite ("ui_base_btn_tabBtn15_2");
			break;
		}
	}

	public void OnClickSkillSelected(tk2dUIItem uiitem)
	{
		int index = uiitem.gameObject.GetComponent<Index> ()._Index;
		// Button indices are 1-based while skill data is 0-based. Clicks on locked skills are
		// ignored.
		if (GameStatic.PlayerSkinProperty [index - 1].x != 0) {
			switch (index) {
			case 1:
				scrNobita.Skin1Action ();
				uiitem.gameObject.SetActive (false);
				// Each skill hides its button and starts its cooldown slot with 600, 1800 or 3600.
				GetComponent<EnergyBarController> ().ActiveAndCoolDown (0, 600);
				break;
			case 2:
				scrNobita.Skin2Action ((int)(300 * (1 + GameStatic.Artifacts[10].z) * GameStatic.VipProperty[5]));
				uiitem.gameObject.SetActive (false);
				GetComponent<EnergyBarController> ().ActiveAndCoolDown (1, 600);
				break;
			case 3:
				// Durations scale by one plus an artifact bonus and the VIP multiplier. For
				// example, 30 × (1 + 0.5) × 1 gives 45.
				StartCoroutine (scrNobita.Skin3Action (30 * (1 + GameStatic.Artifacts[11].z) * GameStatic.VipProperty[5]));
				uiitem.gameObject.SetActive (false);
				GetComponent<EnergyBarController> ().ActiveAndCoolDown (2, 1800);
				break;
			case 4:
				StartCoroutine (scrNobita.Skin4Action (30 * (1 + GameStatic.Artifacts[14].z) * GameStatic.VipProperty[5]));
				uiitem.gameObject.SetActive (false);
				GetComponent<EnergyBarController> ().ActiveAndCoolDown (3, 1800);
				break;
			case 5:
				StartCoroutine (scrNobita.Skin5Action (30 * (1 + GameStatic.Artifacts[4].z) * GameStatic.VipProperty[5]));
				uiitem.gameObject.SetActive (false);
				GetComponent<EnergyBarController> ().ActiveAndCoolDown (4, 3600);
				break;
			case 6:
				StartCoroutine (scrNobita.Skin6Action (30 * (1 + GameStatic.Artifacts[1].z) * GameStatic.VipProperty[5]));
				uiitem.gameObject.SetActive (false);
				GetComponent<EnergyBarController> ().ActiveAndCoolDown (5, 3600);
				break;
			}
		}
	}

	public void OnClickOfflineGold(tk2dUIItem uiitem)
	{
		GameObject effectOffline = Instantiate (Effect_Offline_Gold);
		effectOffline.transform.position = uiitem.gameObject.transform.position;
		effectOffline.GetComponent<SkeletonAnimation> ().state.SetAnimation (0, "play01", false);
	}

	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held, so the active check keeps the quit dialog
		// from being re-enabled each frame.
		if (Input.GetKey (KeyCode.Escape)) {
			if (!Dialog_Quit.activeInHierarchy) {
				Dialog_Quit.SetActive (true);
			}
		}
		UI_Txt_DMG.text = "Tap DMG: " + Utility.FormatNumber (scrNobita.GetTapDamage ());
		UI_Txt_DPS.text = "Heroes DPS: " + Utility.FormatNumber (Formulas.Instance.GetTotalHeroDPS ());
		// While any tab above 0 is open, tab 0 is hidden and the 2D camera drops to depth -2.
		// Otherwise tab 0 returns and all tab buttons reset. Depth is 0 unless the achievement or
		// VIP dialog is open. This runs every frame, so depth set elsewhere is overwritten.
		if (TabActiveExisting ()) {
			UI_Tabs [0].SetActive (false);
			Camera_2D.depth = -2;
		} else {
			if (Dialog_Achievement.activeSelf || Dialog_Vip.activeSelf) {
				Camera_2D.depth = -2;
			} else {
				Camera_2D.depth = 0;
			}
			UI_Tabs [0].SetActive (true);
			UI_Btn_Tab [0].SetSprite ("ui_base_btn_tabBtn13_1");
			UI_Btn_Tab [1].SetSprite ("ui_base_btn_tabBtn14_1");
			UI_Btn_Tab [2].SetSprite ("ui_base_btn_tabBtn15_1");
		}
	}

	private void HideAllTab()
	{
		// Starts at 1, so the main tab 0 is left to Update.
		for (int i = 1; i < UI_Tabs.Length; i++) {
			UI_Tabs[i].SetActive(false);
		}
	}

	private bool TabActiveExisting()
	{
		bool result = false;
		for (int i = 1; i < UI_Tabs.Length; i++) {
			if (UI_Tabs[i].activeSelf) {
				result = true;
				break;
			}
		}
		return result;
	}

	// display info player and nobita
	public void OnClickViewInformation(tk2dUIItem uiitem)
	{
		//index = 0 (info nobita)
		//index = 1 -> 6 (skill active)
		int index = uiitem.gameObject.GetComponent<Index> ()._Index;
		// Indices 0 and 7 open the same Nobita dialog. Every other index is passed to the skill
		// dialog as skillIndex.
		switch (index) {
		case 0:
			Dialog_NobitaInfomation.SetActive (true);
			break;
		case 7:
			Dialog_NobitaInfomation.SetActive (true);
			break;
		default:
			Dialog_SkillInfomation.GetComponent<Dialog_SkillInfomation> ().skillIndex = index;
			Dialog_SkillInfomation.SetActive (true);
			break;
		}
	}

	public void OnClickViewHeroesInfomation(tk2dUIItem uiitem)
	{
		int index = uiitem.gameObject.GetComponent<Index>()._Index;
		// Heroes whose x is 0 do not open the dialog.
		if (GameStatic.HeroStatic [index].x != 0) {
			Dialog_HeroesInfomation.GetComponent<Dialog_HeroesInfomation> ().HeroID = index;
			Dialog_HeroesInfomation.SetActive (true);
		}
	}

	public void OnClickViewFirstPurchase()
	{
		Dialog_FirstPurchase.SetActive (true);
	}

	public void OnClickViewGiftOnline()
	{
		Dialog_GiftOnline.SetActive (true);
	}

	public void OnClickViewSpin()
	{
		Dialog_Spin.SetActive (true);
	}

	public void OnClickViewSetiing()
	{
		Dialog_Setting.SetActive (true);
	}

	public void OnClickViewAchievement()
	{
		Dialog_Achievement.SetActive (true);
	}

	public void OnClickViewVip()
	{
		Dialog_Vip.SetActive (true);
	}

	public void OnViewVideoAds()
	{
		Dialog_Message.GetComponent<Dialog_Message> ().mType = DialogType.VideoAds;
		Dialog_Message.SetActive (true);
	}

	public void UnlockSkill()
	{
		for (int i = 0; i < 6; i++) {
			if (GameStatic.PlayerSkinProperty [i].x != 0) {
				UI_Skills [i].GetComponent<tk2dSprite> ().SetSprite ("ui_base_progress_11");
				UI_Skills [i].transform.GetChild (0).gameObject.SetActive (true);
			}
		}
	}

	public void OnClickSwitchModeGame()
	{
		// At MiniLevel 10 this steps back to 9, sets endless mode, restarts the timer and spawns a
		// normal enemy. At any other value it steps up by one, clears endless mode and spawns a
		// boss.
		if (GameStatic.MiniLevel == 10) {
			GameStatic.MiniLevel --;
			isEndless = true;
			StartInvoke ();
			GetComponent<SpawnController> ().SpawnNewEnemy ();
			UI_Btn_Boss.GetComponent<tk2dSprite> ().SetSprite ("ui_base_btn_btn1_1");
		} else {
			GameStatic.MiniLevel ++;
			isEndless = false;
			GetComponent<SpawnController> ().SpawnBoss ();
			UI_Btn_Boss.GetComponent<tk2dSprite> ().SetSprite ("ui_base_btn_btn1_2");
		}
	}

	public void StartInvoke()
	{
		// The timer length is 30 scaled by artifact 22, so z 0.2 gives 36. The clip rect is reset
		// so the bar starts full.
		TimeBoss = 30 * (1 + GameStatic.Artifacts [22].z);
		UI_Progress_Time.GetComponent<tk2dClippedSprite> ().ClipRect = new Rect (0, 0, 1, 1);
		UI_Progress_Time.SetActive (true);
		UI_Btn_Boss.SetActive (true);
		// Cancelling first keeps only one CoolDownBossTime chain running.
		CancelInvoke ("CoolDownBossTime");
		Invoke ("CoolDownBossTime", 0);
	}

	public void DismissInvoke()
	{
		TimeBoss = 0;
		CancelInvoke ("CoolDownBossTime");
		UI_Progress_Time.SetActive (false);
	}

	/// <summary>
	/// Ticks every 0.1 s; each tick shifts the clip by 0.1 s of the timer's full length, so the bar
	/// moves a full width over the whole timer.
	/// </summary>
	public void CoolDownBossTime()
	{
		if (TimeBoss > 0) {
			TimeBoss -= 0.1f;
			// TimeBoss drops by 0.1 each tick as a float, so rounding to one decimal keeps the
			// display clean.
			UI_Progress_Time.transform.GetComponentInChildren<TMPro.TextMeshPro> ().text = Math.Round(TimeBoss, 1).ToString();
			float progressX = UI_Progress_Time.GetComponent<tk2dClippedSprite> ().ClipRect.x - 0.1f / (30 * (1 + GameStatic.Artifacts [22].z));
			UI_Progress_Time.GetComponent<tk2dClippedSprite> ().ClipRect = new Rect (progressX, 0, 1, 1);
			Invoke ("CoolDownBossTime", 0.1f);	
		} else {
			// When the timer reaches 0, the chain stops. Outside endless mode it toggles the game
			// mode through OnClickSwitchModeGame.
			DismissInvoke ();
			if (!isEndless) {
				OnClickSwitchModeGame ();
			}
		}
	}
		
	public void ActiveTextBonus(string str, float time)
	{
		StartCoroutine (IEActiveTextBonus (str, time));
	}

	/// <summary>
	/// Handles types 1 to 10, and other values do nothing. The banner percentages grow with skill
	/// level. For example, type 2 at level 3 shows 30 × 3 + 70 = 160%.
	/// </summary>
	public void ActiveSkillBonus(int type)
	{
		switch (type) {
		case 1:
			scrGameController.SpawnGoldHeaven (Formulas.Instance.BaseGold * 10, 10);
			break;
		case 2: 
			StartCoroutine (scrNobita.Skin5Action (15));
			ActiveTextBonus ("Increase " + (30 * GameStatic.PlayerSkinProperty [4].y + 70) + "% Tap Damage  <size=35><sprite=1></size>", 15);
			break;
		case 3:
			StartCoroutine (scrNobita.Skin3Action (15));
			ActiveTextBonus ("Increase " + (3 * GameStatic.PlayerSkinProperty [2].y + 7) + "% Critical Change  <size=35><sprite=3></size>", 15);	
			break;
		case 4:
			StartCoroutine (scrNobita.Skin4Action (15));
			ActiveTextBonus ("Increase " + (50 * GameStatic.PlayerSkinProperty [3].y + 150) + "% Hero Attack Speed  <size=35><sprite=2></size>", 15);
			break;
		case 5:
			scrNobita.Skin2Action (150);
			ActiveTextBonus ("Clone Attacks " + (3 * GameStatic.PlayerSkinProperty [1].y + 7) + "times/secs  <size=35><sprite=4></size>", 15);
			break;
		case 6:
			GameStatic.Dorayaki++;
			MakeToast ("You have earned 1 Dorayaki !");
			break;
		case 7:
			scrGameController.SpawnGoldHeaven (Formulas.Instance.BaseGold * 50, 20);
			break;
		case 8:
			StartCoroutine (scrNobita.Skin6Action (15));
			ActiveTextBonus ("Get " + (5 * GameStatic.PlayerSkinProperty [5].y + 15) + "% monster gold per tap " , 15);
			break;
		case 9:
			GameStatic.Dorayaki += 5;
			MakeToast ("You have earned 5 Dorayaki !");
			break;
		case 10:
			GameStatic.Palladium += 2;
			MakeToast ("You have got 2 Palladiums!");
			break;
		}
	}

	IEnumerator IEActiveTextBonus(string str, float time)
	{
		UI_Canvas.SetActive (true);
		float mTime = time;
		// Counts down in whole seconds and redraws the banner before each wait, so time 15 gives
		// 15 updates before the canvas is hidden.
		while (mTime > 0) {
			UI_Text_Bonus.text = str + Utility.FormatTimeMinutes(TimeSpan.FromSeconds(mTime));
			yield return new WaitForSeconds (1);
			mTime --;
		}
		UI_Canvas.SetActive (false);
	}

	public void AdWarning()
	{
		
		// The warning appears only after level 1, only when ads are not removed and only when an
		// interstitial is ready. The countdown starts once the panel has slid in.
		if (GameStatic.Level > 1) {
			if (GameStatic.m_RemoveAds == 1) {
				return;
			}
			if (HZInterstitialAd.IsAvailable ()) {
				UI_Ads.GetComponent<EnergyBar> ().SetValueCurrent (100);
				UI_Ads.transform.DOLocalMoveX (40, 0.5f).SetEase (Ease.Linear).OnComplete (() => {
					coroutineAd = StartCoroutine (CD_ADS(5));
				});
			}
		}
	}

	Coroutine coroutineAd;

	IEnumerator CD_ADS(float time)
	{
		float t = time;
		while (t > 0) {
			// Runs 100 steps of time/100 each. With 5 s each step is 0.05 s, and the bar falls
			// from 100 toward 0 before the panel slides out and the ad shows.
			yield return new WaitForSeconds (time / 100);
			float value = t * 100 / time;
			UI_Ads.GetComponent<EnergyBar> ().SetValueCurrent ((int)value);
			t -= time / 100;
		}
		UI_Ads.transform.DOLocalMoveX (150, 0.5f).SetEase (Ease.Linear);
		AdController.Instance.ShowAd ();
		StopCoroutine(coroutineAd);
	}

	public void GiftTime_Invoke()
	{
		// Ticks once a second through Invoke, lowering m_GiftTime by 1 and showing what is left.
		// At 0 the effect appears and the timer is hidden. Start makes the first call.
		if (GameStatic.m_GiftTime > 0) {
			UI_Effect.SetActive (false);
			UI_GiftTime.gameObject.SetActive (true);
			GameStatic.m_GiftTime -= 1;
			TimeSpan giftTimeSpan = TimeSpan.FromSeconds (GameStatic.m_GiftTime);
			UI_GiftTime.text = Utility.FormatTimeMinutes(giftTimeSpan);
			Invoke ("GiftTime_Invoke", 1);
		} else {
			UI_Effect.SetActive (true);
			UI_GiftTime.gameObject.SetActive (false);
			CancelInvoke ("GiftTime_Invoke");
		}
	}

	public void Auto_Cancel()
	{
		// Stops the gift countdown, and it resumes only when GiftTime_Invoke is called again.
		CancelInvoke ("GiftTime_Invoke");
	}
}
