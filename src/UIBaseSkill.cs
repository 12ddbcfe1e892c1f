/*
 * Shows one skill's row in the upgrade list. Every frame it redraws the level, description, cost
 * and button sprite from GameStatic.PlayerSkinProperty[IDSkill] and GameStatic.SkillCost. A y of
 * zero for x marks the skill as locked and shows the mask. Clicking spends gold to unlock the
 * skill or raise its level up to 20. On unlock it tells UIController to refresh the skill bar, and
 * on failure it shows a toast.
 */
using UnityEngine;

public class UIBaseSkill : MonoBehaviour {
	public int IDSkill;
	public GameObject Mask;
	public tk2dSprite UI_Btn;
	public TMPro.TextMeshPro Txt_Level;
	public TMPro.TextMeshPro Txt_Cost;
	public TMPro.TextMeshPro Txt_Next;
	public TMPro.TextMeshPro Txt_Des;
	public string strDes;
	public string strNext;
	public int levelRequire;
	public int nextProperty;

	private UIController _UIController;

	void Start()
	{
		// The UIController is looked up by the "GameController" tag, so an object with that tag
		// and component must exist before Start.
		_UIController = GameObject.FindGameObjectWithTag ("GameController").GetComponent<UIController> ();
	}

	void Update () {
		Txt_Level.text = "Lv." + GameStatic.PlayerSkinProperty[IDSkill].y;
		Txt_Des.text = strDes.Replace ("{1}", "" + GetSkillProperty (IDSkill));
		// Cost is indexed by the current level y, and this read still happens at level 20. So each
		// SkillCost row needs at least 21 entries.
		Txt_Cost.text = Utility.FormatNumber (GameStatic.SkillCost [IDSkill] [(int)GameStatic.PlayerSkinProperty [IDSkill].y]);
		if (GameStatic.PlayerSkinProperty [IDSkill].x == 0) {
			Mask.SetActive (true);
			// The button shows the active sprite only when gold and player level both meet the
			// requirement.
			if (GameStatic.Gold >= GameStatic.SkillCost [IDSkill] [(int)GameStatic.PlayerSkinProperty [IDSkill].y] && GameStatic.PlayerLevel >= levelRequire) {
				Txt_Next.text = "Unlock Skill";
				UI_Btn.SetSprite ("ui_base_btn_btn_1");
			} else {
				Txt_Next.text = "Unlock at\nLv." + levelRequire;
				UI_Btn.SetSprite ("ui_base_btn_btn_6");
			}
		} else {
			// Level 20 is the cap, and OnClickUpgradeSkill enforces the same limit.
			if (GameStatic.PlayerSkinProperty [IDSkill].y < 20) {
				Txt_Next.text = "Lv Up\n" + strNext;
			} else {
				Txt_Next.text = "Maximum";
			}
			Mask.SetActive (false);
			if (GameStatic.Gold >= GameStatic.SkillCost [IDSkill] [(int)GameStatic.PlayerSkinProperty [IDSkill].y] && GameStatic.PlayerLevel >= levelRequire) {
				UI_Btn.SetSprite ("ui_base_btn_btn_1");
			} else {
				UI_Btn.SetSprite ("ui_base_btn_btn_6");
			}
		}
	}

	public void OnClickUpgradeSkill()
	{
		// The cost is read once, before branching, so unlocking and levelling use the same table
		// entry at index y.
		double costOfSkill = GameStatic.SkillCost [IDSkill] [(int)GameStatic.PlayerSkinProperty [IDSkill].y];
		if (GameStatic.PlayerLevel >= levelRequire) {
			if (GameStatic.PlayerSkinProperty [IDSkill].x == 0) {
				if (GameStatic.Gold >= costOfSkill) {
					GameStatic.Gold -= costOfSkill;
					GameStatic.PlayerSkinProperty [IDSkill].x = 1;
					// Unlocking also raises y from 0 to 1, so the first level is bought together
					// with the unlock.
					GameStatic.PlayerSkinProperty [IDSkill].y += 1;
					_UIController.UnlockSkill ();
				} else {
					_UIController.MakeToast("Not Enough Gold !");
				}
			} else {
				// At level 20 the click does nothing and shows no toast.
				if (GameStatic.PlayerSkinProperty[IDSkill].y < 20) {
					if (GameStatic.Gold >= costOfSkill) {
						GameStatic.Gold -= costOfSkill;
						GameStatic.PlayerSkinProperty[IDSkill].y += 1;
					} else {
						_UIController.MakeToast("Not Enough Gold !");
					}
				}
			}
		} else {
			_UIController.MakeToast("Not yet at player level required to unlock !");
		}
	}

	/// <summary>
	/// Same value as in the description: z + y × nextProperty. For example, z 5, y 2 and
	/// nextProperty 3 give 11.
	/// </summary>
	float GetSkillProperty(int IDSkill)
	{
		return GameStatic.PlayerSkinProperty[IDSkill].z + GameStatic.PlayerSkinProperty[IDSkill].y * nextProperty;
	}
}
