/*
 * Runs a temporary clone spawned by Nobita.Skin2Action: it rises 10 units, plays its intro, then
 * hits the shared Nobita.ScriptEnemies target m_Time times at 0.1-second steps before sinking back
 * and destroying itself. Its damage repeats Nobita's tap formula, reading skill flags through
 * scrNobita.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Spine.Unity;

public class NobitaClone : MonoBehaviour {
	public Nobita scrNobita;
	public SkeletonAnimation skeletonAnimation;
	public GameObject Effect_Sword;
	public int m_Time;
	// Use this for initialization
	void Start () {
		skeletonAnimation.state.SetAnimation(0,"play02",false);
		transform.DOLocalMoveY(transform.localPosition.y+10,0.25f).SetEase(Ease.Linear);
		skeletonAnimation.state.Complete += onAnimationComplete;
	}
	
	void onAnimationComplete(Spine.AnimationState state, int trackIndex, int count)
	{
		switch(state.ToString())
		{
			case "play01":
			break;
			case "play02":
			skeletonAnimation.state.SetAnimation(0,"play01",true);
			GameObject objEffect = Instantiate(Effect_Sword);
			objEffect.transform.parent = this.gameObject.transform;
			objEffect.transform.localPosition = new Vector3(0,60,0);
			// Started only when the intro animation play02 completes, so hits begin once the clone
			// is in place.
			StartCoroutine("CloneAttack");
			break;
			case "play03":
			break;
		}
	}

	/// <summary>
	/// m_Time counts hits, not seconds: 20 gives 20 hits over about 2 seconds. Clone hits are never
	/// critical.
	/// </summary>
	IEnumerator CloneAttack()
	{
		float time = m_Time;
		while(time > 0)
		{
			if(Nobita.ScriptEnemies!=null)
			{
				Nobita.ScriptEnemies.EnemiesHitDamage(GetTapDamage(), false);
			}
			time--;
			yield return new WaitForSeconds(0.1f);
		}
		skeletonAnimation.state.SetAnimation(0,"play03",false);
		transform.DOLocalMoveY(transform.localPosition.y - 10,0.25f).SetEase(Ease.Linear).OnComplete(OnCloneComplete);
	}

	void OnCloneComplete()
	{
		// Called when the sinking tween ends, after the exit animation has started.
		Destroy(this.gameObject);
	}
	public double GetTapDamage()
	{
		double baseDamage = Formulas.Instance.TapDamage*GameStatic.VipProperty[3];
		double skillDamage = 0;
		if(scrNobita.isSkillActive[4])
		{
			skillDamage = baseDamage*(GameStatic.PlayerSkinProperty[4].z+GameStatic.PlayerSkinProperty[4].y*30)/100;
		}

		float passivePercent = GameStatic.BonusTapDamagePassive>0?GameStatic.BonusTapDamagePassive:0;
		float passivePercentFromDps = GameStatic.BonusTapDamageFromDPS>0?GameStatic.BonusTapDamageFromDPS:0;
		double passiveDps = passivePercentFromDps>0?passivePercentFromDps*Formulas.Instance.GetTotalHeroDPS():0;
		double finalDmg = (baseDamage+skillDamage)*(1+ passivePercent)*(1+GameStatic.Artifacts[6].z) * (1+Formulas.Instance.GetAllDamageArtifactBonus());
		return finalDmg + passiveDps;
	}
}
