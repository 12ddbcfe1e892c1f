/*
 * Shows one level badge in a row of badges placed at local x -80, 0 and 80. Start picks the sprite
 * and number from GameStatic.Level and the badge's slot: the centre badge is full size with font
 * 20, and side badges are scaled to 0.7 with font 15. Each next-level event slides every badge 80
 * units left while it resizes. When the slide ends, the badge fixes its font size and destroys
 * itself once it reaches -160.
 */
using DG.Tweening;
using UnityEngine;

public class UIBaseLevelIcon : MonoBehaviour {
	public tk2dSprite spriteParent;
	public tk2dSprite spriteIcon;
	public TMPro.TextMeshPro Txt_Level;

	public bool isCheck;
	private int div,mod;
	
	void Start () {
		// At level 0 only the slots at 0 and 80 are filled, with fixed sprites and the numbers 1
		// and 2.
		if (GameStatic.Level == 0) {
			if (transform.localPosition.x == 0) {
				spriteIcon.SetSprite ("10001_0");
				Txt_Level.text = "1";
				Txt_Level.fontSize = 20;
			} else {
				spriteIcon.SetSprite ("10001_1");
				spriteParent.scale = new Vector3 (0.7f, 0.7f, 0.7f);
				spriteIcon.scale = new Vector3 (0.7f, 0.7f, 0.7f);
				Txt_Level.text = "2";
				Txt_Level.fontSize = 15;
			}
		} else {
			if (!isCheck) {
				// Sprite names come from the level plus one. For example, 23 gives div 4 and mod
				// 3, so the sprite is "10005_3".
				div = (GameController.GetGameLevel () + 1) / 5;
				mod = (GameController.GetGameLevel () + 1) % 5;
				// div is 10 only for values 50 to 54, and these wrap back to the first sprite
				// group. Without this the name would become "100011_…".
				div = div == 10 ? 0 : div;
				spriteIcon.SetSprite ("1000" + (div + 1) + "_" + mod);
				Txt_Level.text = "" + (GameStatic.Level + 2);
				Txt_Level.fontSize = 15;
			} else {
				// These are exact float comparisons, so a badge must sit exactly on -80, 0 or 80.
				// Otherwise none of the branches runs and the badge keeps its prefab sprite and
				// text.
				if (transform.localPosition.x == -80) {
					div = GetLevelStart(GameStatic.Level - 1) / 5;
					mod = GetLevelStart(GameStatic.Level - 1) % 5;
					div = div == 10 ? 0 : div;
					spriteIcon.SetSprite("1000" + (div + 1) + "_" + mod);
					spriteParent.scale = new Vector3 (0.7f, 0.7f, 0.7f);
					spriteIcon.scale = new Vector3 (0.7f, 0.7f, 0.7f);
					Txt_Level.text = "" + GameStatic.Level;
					Txt_Level.fontSize = 15;
				} else if (transform.localPosition.x == 0) {
					div = GetLevelStart(GameStatic.Level) / 5;
					mod = GetLevelStart(GameStatic.Level) % 5;
					div = div == 10 ? 0 : div;
					spriteIcon.SetSprite("1000" + (div + 1) + "_" + mod);
					Txt_Level.text = "" + (GameStatic.Level + 1);
					Txt_Level.fontSize = 20;
				} else if (transform.localPosition.x == 80) {
					div = GetLevelStart(GameStatic.Level + 1) / 5;
					mod = GetLevelStart(GameStatic.Level + 1) % 5;
					div = div == 10 ? 0 : div;
					spriteIcon.SetSprite("1000" + (div + 1) + "_" + mod);
					spriteParent.scale = new Vector3 (0.7f, 0.7f, 0.7f);
					spriteIcon.scale = new Vector3 (0.7f, 0.7f, 0.7f);
					Txt_Level.text = "" + (GameStatic.Level + 2);
					Txt_Level.fontSize = 15;
				} 
			}
		}
	}

	/// <summary>
	/// Folds levels of 50 and above into 0–49, so the sprite cycle repeats every 50 levels. For
	/// example, 57 becomes 7 and 107 becomes 7.
	/// </summary>
	private int GetLevelStart(int lv)
	{
		int gameLevel = 0;
		if (lv < 50) {
			gameLevel = lv;
		} else {
			gameLevel = lv % 50;
		}
		return gameLevel;
	}

	void OnEnable()
	{
		// Subscribing here and unsubscribing in OnDisable keeps disabled or destroyed badges off
		// the event list.
		EventManager.NextLevelListener += OnNextLevel;
	}

	void OnDisable()
	{
		EventManager.NextLevelListener -= OnNextLevel;
	}

	void OnNextLevel()
	{
		Vector3 scaleValue;
		// The badge at 80 is moving into the centre, so it grows to full size. Every other badge
		// shrinks or stays at 0.7.
		if (transform.localPosition.x == 80) {
			scaleValue = Vector3.one;
		} else {
			scaleValue = new Vector3 (0.7f, 0.7f, 0.7f);
		}
		// All three tweens are inserted at time 0, so the move and both scales run together for
		// 0.25 s.
		Sequence icon_SEQ = DOTween.Sequence ();
		icon_SEQ.Insert (0, transform.DOLocalMoveX (transform.localPosition.x - 80, 0.25f)
			.SetEase (Ease.Linear));
		icon_SEQ.Insert(0, spriteParent.DOScale(scaleValue, 0.25f)
			.SetEase(Ease.Linear));
		icon_SEQ.Insert(0, spriteIcon.DOScale(scaleValue, 0.25f)
			.SetEase(Ease.Linear));
		icon_SEQ.OnComplete (OnComplete);
	}

	/// <summary>
	/// Runs after the slide, when the badge sits 80 units further left. The new centre badge gets
	/// font 20, and the badge that was at -80 is now at -160 and is removed.
	/// </summary>
	void OnComplete()
	{
		if (transform.localPosition.x == 0) {
			Txt_Level.fontSize = 20;
		} else {
			Txt_Level.fontSize = 15;
		}
		if (transform.localPosition.x == -160) {
			Destroy (gameObject);
		}
	}
}
