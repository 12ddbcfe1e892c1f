/*
 * Offers gold for time away: two seconds after enabling, it compares now with a DateTime saved
 * under OfflineGold and shows a panel if at least 10 whole minutes passed. Claiming converts those
 * minutes through Formulas.OfflineGold and the VIP multiplier, credits the gold when a claim
 * effect finishes, and floats a label with the amount.
 */
using UnityEngine;
using System;
using DG.Tweening;
using Spine.Unity;

public class OfflineGold : MonoBehaviour {

	public GameObject TextGold;
	public 	GameObject UI_Base_OfflineGold, Effect_Offline_Gold;

	DateTime currentDate;
	DateTime oldDate;
	TimeSpan difference;

	void OnEnable()
	{
		Invoke("GetOfflineGold",2);

	}
	void GetOfflineGold()
	{
		currentDate = DateTime.Now;
		if(PlayerPrefs.HasKey("OfflineGold"))
		{
			// The stored string holds a DateTime's binary form; with no key, difference keeps its
			// last value, zero on first use, so the panel stays hidden.
			oldDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefsX.GetString("OfflineGold")));
			difference = currentDate.Subtract(oldDate);
		}
		if((int)difference.TotalMinutes >= 10)
		{
			UI_Base_OfflineGold.SetActive(true);
			transform.DOLocalMoveX(50f,1f);
		}
		else
		{
			UI_Base_OfflineGold.SetActive(false);
		}
	}

	void OnClickRevice(tk2dUIItem uiitem)
	{
		if((int)difference.TotalMinutes != 0)
		{
			double value = Formulas.Instance.OfflineGold((int)difference.TotalMinutes);
			value = value*GameStatic.VipProperty[0];
			GameObject objEffect = Instantiate(Effect_Offline_Gold);
			objEffect.transform.position = uiitem.gameObject.transform.position;
			objEffect.GetComponent<SkeletonAnimation>().state.SetAnimation(0,"play01",false);
			// The gold is added only when the effect's animation completes, not at the click.
			objEffect.GetComponent<SkeletonAnimation>().state.Complete += delegate (Spine.AnimationState state, int trackIndex, int count) {
				GameStatic.Gold += value;
			};
			GameObject TxtGold_Clone = Instantiate(TextGold);
			TxtGold_Clone.transform.position =  new Vector3(transform.position.x+50,transform.position.y, 0);
			TxtGold_Clone.GetComponent<tk2dTextMesh>().text = "+"+Utility.FormatNumber(value);
			// The label rises 100 units over one second and is then destroyed.
			TxtGold_Clone.transform.DOMoveY(TxtGold_Clone.transform.position.y+100,1.0f).SetEase(Ease.Linear).OnComplete(()=>{
				Destroy(TxtGold_Clone);
			});
		}
		UI_Base_OfflineGold.SetActive(false);
	}
}
