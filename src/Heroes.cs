/*
 * Runs a hero's repeating Spine attack and the damage it deals. Start finds the Nobita component
 * on the Player-tagged object, hooks the animation start, event and complete callbacks, waits 1.5
 * s, then calls HeroAttack, which plays "attack" and reschedules itself with Invoke. An "attack"
 * event sends GetDPS to Nobita.ScriptEnemies. DPS, cooldown and bullet animation all read
 * GameStatic.HeroStatic slots HeroID to HeroID + 6, where a nonzero x makes a slot count.
 */
using UnityEngine;
using System.Collections;
using Spine;
using Spine.Unity;
using System.Collections.Generic;

public class Heroes : MonoBehaviour
{

	public int HeroID;

	public Transform StartAttack;
    public SkeletonAnimation skeletonAnimation;
    public GameObject Bullet;
	private Nobita scrNobita;

	/// <summary>
	/// Per-slot cooldown in seconds, also used as a DPS multiplier; reads go up to HeroID + 6, so
	/// HeroID must stay at or below 21.
	/// </summary>
	private float[] CoolDown = new float[28]{
		2.0f,   2.4f,   1.9f,   3.2f,   3.9f,   3.7f,  1.7f,   3.1f,   1.5f,   2.9f,  2.8f,
		3.8f,   3.5f,   3.4f,   2.3f,   1.2f,   1.6f,  1.8f,   2.1f,   3.0f,   3.3f,  2.5f,
		2.7f,   4.0f,   1.1f,   3.6f,   2.6f,   2.2f
	};

	IEnumerator Start()
	{
        scrNobita = GameObject.FindGameObjectWithTag("Player").GetComponent<Nobita>();
        skeletonAnimation.state.Start += onAnimationStart;
        skeletonAnimation.state.Event += onAnimationEvent;
		skeletonAnimation.state.Complete += AnimationComplete;
		yield return new WaitForSeconds(1.5f);
        HeroAttack();
	}

	void onAnimationStart(Spine.AnimationState state, int trackIndex)
	{
		if (state.ToString() == "attack")
		{
            EventHeroAttack();
       }
	}

    void onAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
		// When no enemy script is set, the event deals no damage.
		if (e.ToString() == "attack" && Nobita.ScriptEnemies != null)
        {
			Nobita.ScriptEnemies.EnemiesHitDamageNone( GetDPS() );
        }
    }
		
	void AnimationComplete (Spine.AnimationState state, int trackIndex, int count) {
		// Track 0 returns to looping idle after the one-shot attack ends.
		skeletonAnimation.state.SetAnimation(0, "idle", true);
	}

    void HeroAttack()
    {
		skeletonAnimation.state.SetAnimation(0, "attack", false);
        // GetTimeCoolDown also sets timeScale, so the attack just started plays at the current
        // skill speed.
        Invoke("HeroAttack", GetTimeCoolDown());
    }

    void EventHeroAttack()
    {
        if (Bullet != null)
        {
			GameObject Bullet_Clone = Instantiate(Bullet,transform.position, Quaternion.identity);
			// If slot HeroID + 3 is the highest with nonzero x, this plays "play04".
			Bullet_Clone.GetComponent<SkeletonAnimation>().state.SetAnimation(0,"play0"+(GetIndexUnlockHero()+1) , false);
            Bullet_Clone.GetComponent<SkeletonAnimation>().state.Complete +=
                delegate {
                    Destroy(Bullet_Clone);
                };
        }
    }

	/// <summary>
	/// The hero's own slot always counts, even when its x is zero. Example for HeroID 0: own level
	/// DPS 100 × 2.0, plus one counting neighbour 50 × 2.4, gives 320. BonusAllDamage 0.5 raises
	/// that to 480 when the other factors are one. Negative bonuses count as zero, and the boss
	/// bonus applies only at MiniLevel 10.
	/// </summary>
	public double GetDPS()
    {
		double myHero_DPS = Formulas.Instance.GetDPSByLevel(HeroID, (int)GameStatic.HeroStatic[HeroID].y) * CoolDown[HeroID] ;
        double friends_DPS = 0;
        for (int i = 1; i < 7; i++)
        {
            if (GameStatic.HeroStatic[HeroID + i].x != 0)
            {
                friends_DPS += Formulas.Instance.GetDPSByLevel(HeroID + i, (int)GameStatic.HeroStatic[HeroID + i].y) * CoolDown[HeroID + i];
            }
        }

		float _bonusThisHero     = GameStatic.BonusThisHeroDamage > 0 ? GameStatic.BonusThisHeroDamage : 0;
		float _bonusAll          = GameStatic.BonusAllDamage > 0 ? GameStatic.BonusAllDamage : 0;
		float _bonusAllBoss      = GameStatic.MiniLevel == 10   && GameStatic.BonusAllBossDamage > 0  ? GameStatic.BonusAllBossDamage : 0;

		double allDPS            = (myHero_DPS + friends_DPS) * (1 + _bonusThisHero) * (1 + _bonusAll) * (1 + _bonusAllBoss) * (1 + GameStatic.Artifacts[3].z);

		return      allDPS * GameStatic.VipProperty[4];
	}

	/// <summary>
	/// Returns the highest offset from 0 to 6 whose slot has nonzero x, or 0 when none does.
	/// </summary>
	private int GetIndexUnlockHero()
    {
        int tmpIndex = 0;
        for (int i = 0; i < 7; i++)
        {
            if (GameStatic.HeroStatic[HeroID + i].x != 0)
            {
				tmpIndex = i;
            }
        }
        return tmpIndex;
    }

    private float GetTimeCoolDown()
    {
        float tmpTime = CoolDown[HeroID];
        // The cooldown of the highest counting slot replaces the hero's own.
        for (int i = 0; i < 7; i++)
        {
            if (GameStatic.HeroStatic[HeroID + i].x != 0)
            {
                tmpTime = CoolDown[HeroID + i];
            }
        }
        if (scrNobita.isSkillActive[3])
        {
			// Example: z 100 and y 1 give 1.5, so a 3.0 s cooldown becomes 2.0 s.
			float skill    = (GameStatic.PlayerSkinProperty[3].z + (GameStatic.PlayerSkinProperty[3].y * 50))/100f;
            skeletonAnimation.timeScale = skill;
			tmpTime /= skill;
        }
        else
        {
            skeletonAnimation.timeScale = 1;
        }
        return tmpTime;
    }


}
