/*
 * Drives the player character: screen taps and the auto-tap coroutine both feed TapAttack, which
 * rolls a critical hit and passes the damage through Attack to the shared static Enemies target.
 * Damage and crit values combine Formulas, GameStatic multipliers and the isSkillActive flags,
 * which the Skin3Action to Skin6Action coroutines switch on for a set time. Spine callbacks
 * registered in Start spawn sword effects, apply skill damage and return the skeleton to idle
 * after each animation. An energy bar gains 10 per manual tap and loses 10 every 0.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
using Spine.Unity;
using TMPro;

public class Nobita : MonoBehaviour
{
	public GameObject MagicPrestige;
	/// <summary>
	/// One flag per skill slot; slots 2, 4 and 5 raise crit chance, tap damage and gold per tap in
	/// the methods below.
	/// </summary>
	public bool [] isSkillActive = new bool[6];

	public GameObject NobitaClone;
	public SkeletonAnimation skeletonAnimation;

	public EnergyBar energyBar;
	public GameController scrGameController;
	/// <summary>
	/// Static so NobitaClone hits the same target; while it is null, hits are skipped.
	/// </summary>
	public static Enemies ScriptEnemies;

	public GameObject Effect_Sword, Effect_Sword_Crit, Effect_Tap, Effect_Evolution, Effect_LevelUp;
	public GameObject Effect_Skill_3,Effect_Skill_5, Effect_Skill_6;
	public GameObject Effect_Doom;
	/// <summary>
	/// Index 0 is idle; Attack cycles through indices 1 to 4 only.
	/// </summary>
	readonly string[] AnimationName = new string[5]
	{
		"idle","attack1","attack2","attack3","attack4"
	};
	string currentAnimationName;
	int indexAnimation = 1;
	bool isCrit=false;
	public bool isAuto=false;
	public float m_AutoTime=0;
    public TextMeshProUGUI UI_TextUGUI;

    void Start()
	{
		if(GameStatic.m_Tutorial == 1)
		{
			EventManager.FireOnTutorialOpen();
		}
		GameManager.Instance.SetGameState(GameState.Game);
		// Registered once here; without these handlers no sword effect spawns and the skeleton
		// never returns to idle.
		skeletonAnimation.state.Start += onAnimationStart;
		skeletonAnimation.state.Event += onAnimationEvent;
		skeletonAnimation.state.Complete += onAnimationComplete;
		Formulas.Instance.SetNewTapDamage(GameStatic.PlayerLevel);
		// Starts at once and repeats every 0.2 seconds, a drain of 50 per second.
		InvokeRepeating("EnergybarController",0,0.2f); 
	}

	void EnergybarController()
	{
		// Clamps at zero: a value of 7 becomes 0 rather than -3.
		if(energyBar.valueCurrent > 10 )
		{
			energyBar.valueCurrent -=10;
		}
		else
		{
			energyBar.valueCurrent = 0;
		}
	}

	// Update is called once per frame
	void Update()
	{
		if(GameManager.Instance.gameState == GameState.Game&&Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = (Camera.main.ScreenPointToRay(Input.mousePosition));
			// Only taps that hit no 3D collider count, so taps on any collider object are ignored
			// here.
			if(!Physics.Raycast(ray,out hit))
			{
				Instantiate(Effect_Tap,new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,Camera.main.ScreenToWorldPoint(Input.mousePosition).y,0),Quaternion.identity);
				// During auto-tap a manual tap still shows its effect but adds no energy and deals
				// no damage.
				if(isAuto==false)
				{
					energyBar.valueCurrent +=10;
					// Capped at 100: 95 plus 10 becomes 105, then 100.
					energyBar.valueCurrent = energyBar.valueCurrent>= 100?100:energyBar.valueCurrent ;
					GameStatic.SetAchievmentProcess(7,1);
					TapAttack();
				}
				// This gold bonus applies during auto-tap too; it is a percentage of BaseGold
				// equal to slot 5's z plus five times its y.
				if(isSkillActive[5]){
					double bonusGold = Formulas.Instance.BaseGold*((GameStatic.PlayerSkinProperty[5].z+GameStatic.PlayerSkinProperty[5].y*5)/100);
					scrGameController.SpawnGoldPerTap(bonusGold,3);
				}
			}
		}
	}

	void TapAttack()
	{
		// A roll at or below the crit chance is a crit: with chance 0.1, a roll of 0.05 crits and
		// 0.5 does not.
		if(UnityEngine.Random.Range(0f,100f)/100f>GetCritChance())
		{
			isCrit = false;
			Attack(GetTapDamage());
		}
		else
		{
			isCrit = true;
			GameStatic.SetAchievmentProcess(13,1);
			Attack(GetCritDamage());
		}
	}

	public void AutoTap(float time)
	{
        // A call while auto-tap runs restarts its countdown rather than starting a second loop.
        if (isAuto)
            m_AutoTime = time;
        else
            StartCoroutine(IEAutoTap(time));
	}
    /// <summary>
    /// Waits 0.04 seconds per tick and subtracts 0.04 each time, so a time of 10 gives about 250
    /// attacks; the countdown counts ticks, so slow frames stretch it in real time.
    /// </summary>
    IEnumerator IEAutoTap(float time)
    {
        UI_TextUGUI.transform.parent.gameObject.SetActive(true);
        isAuto = true;
        m_AutoTime = time;
        // Plays attack animations four times faster while auto-tap runs; reset to 1 once the loop
        // ends.
        skeletonAnimation.timeScale = 4.0f;
        while (m_AutoTime > 0)
        {
            yield return new WaitForSeconds(0.04f);
            TapAttack();
            UI_TextUGUI.text = "<size=40><sprite=1></size>" + Utility.FormatTimeMinutes(TimeSpan.FromSeconds((int)m_AutoTime));
            m_AutoTime -= 0.04f;
        }
        skeletonAnimation.timeScale = 1.0f;
        isAuto = false;
        UI_TextUGUI.transform.parent.gameObject.SetActive(false);
    }
    /// <summary>
    /// Example: TapDamage 100, VIP multiplier 1, slot 4 off, passive 0.5 and both artifact bonuses
    /// 0 give 150, plus BonusTapDamageFromDPS times total hero DPS when that bonus is positive.
    /// </summary>
    public double GetTapDamage()
	{
		double baseDamage = Formulas.Instance.TapDamage*GameStatic.VipProperty[3];
		double skillDamage = 0;
		if(isSkillActive[4])
		{
			skillDamage = baseDamage*(GameStatic.PlayerSkinProperty[4].z+GameStatic.PlayerSkinProperty[4].y*30)/100;
		}

		// Negative passive bonuses count as zero.
		float passivePercent = GameStatic.BonusTapDamagePassive>0?GameStatic.BonusTapDamagePassive:0;
		float passivePercentFromDps = GameStatic.BonusTapDamageFromDPS>0?GameStatic.BonusTapDamageFromDPS:0;
		double passiveDps = passivePercentFromDps>0?passivePercentFromDps*Formulas.Instance.GetTotalHeroDPS():0;
		double finalDmg = (baseDamage+skillDamage)*(1+ passivePercent)*(1+GameStatic.Artifacts[6].z) * (1+Formulas.Instance.GetAllDamageArtifactBonus());
		return finalDmg + passiveDps;
	}

	/// <summary>
	/// Returns a fraction compared with a 0 to 1 roll in TapAttack; slot 2 adds a percentage of the
	/// base chance.
	/// </summary>
	float GetCritChance()
	{
		float baseCritChance = GameStatic.PlayerCritChance;
		float skillCritChance= 0;
		if(isSkillActive[2])
		{
			skillCritChance = baseCritChance*(GameStatic.PlayerSkinProperty[2].z+GameStatic.PlayerSkinProperty[2].y*3)/100;
		}
		float passivePercent = GameStatic.BonusCritChance>0?GameStatic.BonusCritChance:0;
		float finalValue = (baseCritChance+skillCritChance)*(1+passivePercent)*(1+GameStatic.Artifacts[16].z);
		return finalValue;
	}

	/// <summary>
	/// Blends a 6.5 times crit hit with a normal hit, weighted by the base crit chance, then scales
	/// randomly by 4 to 10. Example: chance 0.1 and tap damage 100 give (10·650 + 90·100)/100 = 155
	/// before bonuses, so 620 to 1550.
	/// </summary>
	double GetCritDamage()
	{
		double baseDamage = GetTapDamage();

		double critBaseDamage = baseDamage*10*0.65;

		float passivePercent = GameStatic.BonusCritDamagePassive>0?GameStatic.BonusCritDamagePassive:0;
		double avgCritDamage = ((GameStatic.PlayerCritChance*100)*critBaseDamage+(1-GameStatic.PlayerCritChance)*100*baseDamage)/100*(1+passivePercent)*(1+GameStatic.Artifacts[2].z);
		double finalValue = avgCritDamage*UnityEngine.Random.Range(4,10f);
		return finalValue;
	}

	void OnEnergyBarFinish()
	{
		energyBar.valueCurrent = 0;
	}

	void Attack(double mDamage)
	{
		if(GameStatic.m_Tutorial == 1)
		{	
			EventManager.FireOnTutorialClose();
		}
		string newAnim = AnimationName[indexAnimation];
		while(currentAnimationName == newAnim)
		{
			newAnim = AnimationName[indexAnimation];
		}
		currentAnimationName = newAnim;

		skeletonAnimation.state.SetAnimation(0,newAnim, false);
		// Advances 1, 2, 3, 4, then wraps back to 1, never picking idle.
		indexAnimation++;

		if(indexAnimation>4)
		{
			indexAnimation = 1;
		}
		if(ScriptEnemies != null)
		{
			// isCrit is read here and by the animation callbacks, so TapAttack sets it before
			// calling Attack.
			ScriptEnemies.EnemiesHitDamage(mDamage, isCrit);
		}

		// The integer Range excludes 3, so each of the three sounds is equally likely.
		switch (UnityEngine.Random.Range(0,3))
		{
		    case 0:
		    	SoundManager.Instance.PlayAudio(SoundManager.Instance.Au_1012) ;
		        break;
		    case 1:
		        SoundManager.Instance.PlayAudio(SoundManager.Instance.Au_1013) ;
		        break;
		    case 2:
		         SoundManager.Instance.PlayAudio(SoundManager.Instance.Au_1014) ;
		        break;
		}
	}

	/// <summary>
	/// Only attack4 spawns its sword effect when the animation starts; attacks 1 to 3 spawn theirs
	/// on the attack event below.
	/// </summary>
	void onAnimationStart(Spine.AnimationState state, int trackIndex)
	{
		switch (state.ToString())
		{
		    case "attack4":
		    	GameObject effect = Instantiate(isCrit?Effect_Sword_Crit:Effect_Sword);
				effect.transform.parent = this.gameObject.transform;
				effect.transform.localPosition = Vector3.zero;
				effect.GetComponent<SkeletonAnimation>().state.SetAnimation(0,"play04",false);
		        break;
		}
	}

	void onAnimationEvent( Spine.AnimationState state, int trackIndex, Spine.Event e)
	{
		// Acts only on events named attack; the state's string form picks the sword effect or
		// skill.
		if(e.ToString() == "attack")
			switch (state.ToString())
			{
			    case "attack1":
			    	GameObject effect = Instantiate(isCrit?Effect_Sword_Crit:Effect_Sword);
					effect.transform.parent = this.gameObject.transform;
					effect.transform.localPosition = Vector3.zero;
					effect.GetComponent<SkeletonAnimation>().state.SetAnimation(0,"play01",false);
			        break;
			     case "attack2":
			        effect = Instantiate(isCrit?Effect_Sword_Crit:Effect_Sword);
					effect.transform.parent = this.gameObject.transform;
					effect.transform.localPosition = Vector3.zero;
					effect.GetComponent<SkeletonAnimation>().state.SetAnimation(0,"play02",false);
			        break;
			     case "attack3":
			        effect = Instantiate(isCrit?Effect_Sword_Crit:Effect_Sword);
					effect.transform.parent = this.gameObject.transform;
					effect.transform.localPosition = Vector3.zero;
					effect.GetComponent<SkeletonAnimation>().state.SetAnimation(0,"play03",false);
			        break;
			    case "skill":
				if(ScriptEnemies!=null)
				{
					// Skill damage is tap damage times slot 0's z plus 70 times its y, with no
					// division by 100.
					ScriptEnemies.EnemiesHitDamage(GetTapDamage()*(GameStatic.PlayerSkinProperty[0].z+GameStatic.PlayerSkinProperty[0].y*70), isCrit);
				}
				break;
				case "skill2":
				if(ScriptEnemies!=null)
				{
					// Kills the current enemy outright through the EnemyHealth on its parent
					// object.
					ScriptEnemies.Death(ScriptEnemies.transform.parent.gameObject.GetComponent<EnemyHealth>());
				}
				break;
			}
	}

	void onAnimationComplete(Spine.AnimationState state, int trackIndex, int count)
	{
		// Every finished animation, including skills and reborn, falls back to a looping idle.
		skeletonAnimation.state.SetAnimation(0,AnimationName[0],true);
	}

	public void Evolution()
	{
		skeletonAnimation.state.SetAnimation(0,"reborn",false);
		GameObject effect = Instantiate(Effect_Evolution);
		effect.transform.parent = this.gameObject.transform;
		effect.transform.localPosition = Vector3.zero;
		effect.GetComponent<SkeletonAnimation>().state.SetAnimation(0,"play01",false);
		// Delayed 1.5 seconds so the reborn animation and effect play before the scene transition.
		Invoke("MagicEvolution",1.5f);
	}

	void MagicEvolution()
	{
		GameObject effect = Instantiate(MagicPrestige);
		effect.GetComponent<Transition>().Init("Evolution","GamePlay");
	}

	public void LevelUp()
	{
		SoundManager.Instance.PlayAudio(SoundManager.Instance.Au_1011) ;
		GameObject effect = Instantiate(Effect_LevelUp);
		effect.transform.parent = this.gameObject.transform;
		effect.transform.localPosition = Vector3.zero;
		effect.GetComponent<SkeletonAnimation>().state.SetAnimation(0,"play01",false);
	}

	public void SkinDoom()
	{
		skeletonAnimation.state.SetAnimation(0,"skill2",false);
		GameObject effect = Instantiate(Effect_Doom);
		effect.transform.parent = this.gameObject.transform;
		effect.transform.localPosition = Vector3.zero;
		effect.GetComponent<SkeletonAnimation>().state.SetAnimation(0,"play02",false);
	}

	public void Skin1Action()
	{	
		skeletonAnimation.state.SetAnimation(0,"skill",false);
	}

	public void Skin2Action(int time)
	{
		// Parented to this object and given a back-reference so the clone can read isSkillActive
		// for its damage.
		GameObject clone = Instantiate(NobitaClone);
		clone.transform.parent = transform;
		clone.transform.localPosition =  Vector3.zero;
		clone.transform.rotation = Quaternion.identity;
		clone.GetComponent<NobitaClone>().m_Time = time;
		clone.GetComponent<NobitaClone>().scrNobita = this;
	}
	/// <summary>
	/// Must be run with StartCoroutine, as must the three below; the first run to finish clears the
	/// flag even if a later run is still waiting.
	/// </summary>
	public IEnumerator Skin3Action(float time)
	{
		isSkillActive[2] = true;
		Effect_Skill_3.SetActive(true);
		yield return new WaitForSeconds(time);
		Effect_Skill_3.SetActive(false);
		isSkillActive[2] = false;
	}
	public IEnumerator Skin4Action(float time)
	{
		isSkillActive[3] = true;
		yield return new WaitForSeconds(time);
		isSkillActive[3] = false;
	}
	public IEnumerator Skin5Action(float time)
	{
		isSkillActive[4] = true;
		Effect_Skill_5.SetActive(true);
		yield return new WaitForSeconds(time);
		Effect_Skill_5.SetActive(false);
		isSkillActive[4] = false;
	}
	public IEnumerator Skin6Action(float time)
	{
		isSkillActive[5] = true;
		Effect_Skill_6.SetActive(true);
		yield return new WaitForSeconds(time);
		Effect_Skill_6.SetActive(false);
		isSkillActive[5] = false;
	}
}
