/*
 * Computes the game's economy numbers: monster and boss HP, gold rewards, tap damage, hero DPS and
 * upgrade costs, artifact costs and offline earnings. A single instance is created on first access
 * of Instance. The Set* methods compute a value and store it in a property, while the Get* methods
 * only return their result. Most formulas read shared state from GameStatic (Level, HeroStatic,
 * Artifacts, VipProperty and the damage bonuses), so that state must be filled in first.
 * SetNewBossHP, SetNewBaseGold and OfflineGold read BaseHP, so SetNewBaseHP must run first for the
 * current stage.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Formulas
{
    double _BaseHP;
    double _BossHP;
    double _BaseGold;
    double _TapDamage;
    double _CostPlayer;
    double _HeroDPS;
    double _HeroCost;

    /// <summary>
    /// Per-hero DPS multipliers indexed by hero id in GetDPS. Its 28 entries cover ids 0 to 27,
    /// which is the highest id GetTotalHeroDPS reaches (21 + 6).
    /// </summary>
    float[] _CoolDown = { 2f, 2.4f, 1.9f, 3.2f, 3.9f, 3.7f, 1.7f, 3.1f, 1.5f, 2.9f, 2.8f, 3.8f, 3.5f, 3.4f, 2.3f, 1.2f, 1.6f, 1.8f, 2.1f, 3.0f, 3.3f, 2.5f, 2.7f, 4.0f, 1.1f, 3.6f, 2.6f, 2.2f};
    /// <summary>
    /// Purchase cost per hero id, read by GetUpgradeCostByLevel. GetHeroBaseCost multiplies it by
    /// ten for evolved heroes.
    /// </summary>
    double[] _heroBaseCost = {50, 175, 673.75, 2583.33, 13300, 68100, 384000, 2.38E+06, 2.38E+07, 1.43E+08, 9.43E+08, 6.84E+09, 5.47E+10, 8.20E+11, 8.20E+12, 1.64E+14, 1.64E+15, 4.92E+16, 2.46E+18, 7.38E+19, 2.44E+21, 2.44E+23, 4.87E+25, 1.95E+28, 2.14E+31, 2.36E+36, 2.59E+46, 2.85E+61, 3.14E+81, 3.76E+111 };
    /// <summary>
    /// Boss HP multiplier, indexed by Level % 5, so the pattern repeats every five levels.
    /// </summary>
    int[] _bossMultiplier = {2, 4, 6, 7, 10};

    /// <summary>
    /// Stays 1 until SetNewBaseGold overwrites it.
    /// </summary>
    double _BossGold = 1;

    #region singleton
    protected Formulas() { }
    static Formulas _instance = null;

    public static Formulas Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Formulas();
            }
            return _instance;
        }
    }
    #endregion

    #region Get/Set
    public float[] CoolDown
    {
        get
        {
            return _CoolDown;
        }

        set
        {
            _CoolDown = value;
        }
    }

    public double[] heroBaseCost
    {
        get
        {
            return _heroBaseCost;
        }

        set
        {
            _heroBaseCost = value;
        }
    }

    public int[] bossMultiplier
    {
        get
        {
            return _bossMultiplier;
        }

        set
        {
            _bossMultiplier = value;
        }
    }

    public double BaseHP
    {
        get
        {
            return _BaseHP;
        }

        set
        {
            _BaseHP = value;
        }
    }

    public double BossHP
    {
        get
        {
            return _BossHP;
        }

        set
        {
            _BossHP = value;
        }
    }

    public double BaseGold
    {
        get
        {
            // Math.Round here rounds halves to even (2.5 becomes 2), and BossGold is derived from
            // this rounded value.
            return Math.Round(_BaseGold);
        }

        set
        {
            _BaseGold = value;
        }
    }

    public double BossGold
    {
        get
        {
            return _BossGold;
        }

        set
        {
            _BossGold = value;
        }
    }

    public double TapDamage
    {
        get
        {
            return _TapDamage;
        }

        set
        {
            _TapDamage = value;
        }
    }

    public double CostPlayer
    {
        get
        {
            return _CostPlayer;
        }

        set
        {
            _CostPlayer = value;
        }
    }

    public double HeroDPS
    {
        get
        {
            return _HeroDPS;
        }

        set
        {
            _HeroDPS = value;
        }
    }

    public double HeroCost
    {
        get
        {
            return _HeroCost;
        }

        set
        {
            _HeroCost = value;
        }
    }
    #endregion

    public void SetNewBaseHP(int _stage)
    {
        // HP grows by 1.57 per stage until stage+1 reaches 156, then by 1.17 per stage. For
        // example, stage 0 gives 18.5 × 1.57 = 29.045.
        BaseHP = 18.5 * Math.Pow(1.57, Math.Min(_stage+1, 156)) * Math.Pow(1.17, Math.Max(0, _stage+1 - 156));
    }

    public void SetNewBossHP()
    {
        // For example, Level 4 picks multiplier 10. Artifact 8's z adds a fractional increase and
        // VipProperty[2] scales the result.
        BossHP = BaseHP * bossMultiplier[GameStatic.Level % 5] * (1 + GameStatic.Artifacts[8].z) * GameStatic.VipProperty[2];
    }

    public void SetNewBaseGold()
    {
        // The gold fraction rises by 0.00045 per level until Level+1 reaches 150. At Level 0 it is
        // 0.02045 × BaseHP, which is about 0.59 at stage 0 before the VIP factor.
        BaseGold = BaseHP * (0.02 + 0.00045 * Math.Min(GameStatic.Level+1, 150)) * GameStatic.VipProperty[1];
        BossGold = 6.2961 * BaseGold;
    }

    public void SetNewTapDamage(int iLevel)
    {
        // For example, level 10 gives 10 × 1.05^10 ≈ 16.29.
        TapDamage = iLevel * Math.Pow(1.05, iLevel);
    }

    public void SetNewCostPlayer(int iLevel)
    {
        // The leading factor stops growing at level 22, where 3 + 22 = 25. The stored value is not
        // rounded.
        CostPlayer = Math.Min(25, 3 + iLevel) * Math.Pow(1.074, iLevel) * (1 + GameStatic.Artifacts[18].z);
    }

    public double GetCostPlayerByLevel(int iLevel)
    {
        // Same formula as SetNewCostPlayer, but rounded up.
        double _cost = Math.Min(25, 3 + iLevel) * Math.Pow(1.074, iLevel) * (1 + GameStatic.Artifacts[18].z);
        return Math.Ceiling(_cost);
    }

    public void SetNewHeroDPS(int heroID, int heroLevel)
    {
        HeroDPS = GetDPSByLevel(heroID, heroLevel);
    }

    public void SetNewHeroCost(int heroID, int heroLevel)
    {
        HeroCost = GetUpgradeCostByLevel(heroID, heroLevel);
    }

    /// <summary>
    /// DPS is derived from the upgrade cost at the same level. IsEvolved checks the hero's stored
    /// level, not heroLevel. Evolved heroes count levels from 1000 and use a different id factor.
    /// </summary>
    public double GetDPSByLevel(int heroID, int heroLevel)
    {
        double hero_init = 0;
        double hero_scale = 0;
        if (!IsEvolved(heroID))
        {
            // The 1e-308 floor keeps hero_init from becoming zero when the powers underflow.
            hero_init = Math.Max(Math.Pow(0.904, (heroLevel - 1)) * Math.Pow(1 - 0.019 * Math.Min(heroID, 15), heroID), Math.Pow(10, -308));
            hero_scale = Math.Pow(1.075, heroLevel) - 1;
        }
        else
        {
            hero_init = Math.Max(Math.Pow(0.904, (heroLevel - 1000)) * Math.Pow(0.715, heroID + 33), Math.Pow(10, -308));
            hero_scale = Math.Pow(1.075, (heroLevel - 1000)) - 1;
        }
        return hero_init * hero_scale * GetUpgradeCostByLevel(heroID, heroLevel) / 0.75;
    }

    public double GetDPS(int heroID)
    {     
        // Adds this hero's DPS to that of the six following slots whose x is nonzero, each slot
        // weighted by its own CoolDown.
        double myDamage = Formulas.Instance.GetDPSByLevel(heroID, (int)GameStatic.HeroStatic[heroID].y) * CoolDown[heroID];
        
        double allMyDamage = 0;
        for (int heroEvoID = 1; heroEvoID < 7; heroEvoID++)
        {
            if (GameStatic.HeroStatic[heroID + heroEvoID].x != 0)
            {
                allMyDamage += Formulas.Instance.GetDPSByLevel(heroID + heroEvoID, (int)GameStatic.HeroStatic[heroID + heroEvoID].y) * CoolDown[heroID + heroEvoID];
            }
        }

        // Negative bonuses are treated as zero. The boss bonus applies only when MiniLevel is 10.
        float bonusThisHero = GameStatic.BonusThisHeroDamage > 0 ? GameStatic.BonusThisHeroDamage : 0;
        float bonusAll = GameStatic.BonusAllDamage > 0 ? GameStatic.BonusAllDamage : 0;        
        float bonusAllBoss = GameStatic.MiniLevel==10 && GameStatic.BonusAllBossDamage > 0 ? GameStatic.BonusAllBossDamage : 0;

        double allDPS = (myDamage + allMyDamage) * (1 + bonusThisHero) * (1 + bonusAll) * (1 + bonusAllBoss) * (1 + GameStatic.Artifacts[3].z);
        return allDPS;
    }

    public double GetUpgradeCostByLevel(int heroID, int heroLevel)
    {
        // For example, hero 0 at level 10 with no artifact: 1.075^10 × 50 ≈ 103.05, which rounds
        // up to 104.
        double cost = Math.Pow(1.075, heroLevel) * GetHeroBaseCost(heroID, heroBaseCost[heroID]) * (1 + GameStatic.Artifacts[18].z);

        return Math.Ceiling(cost);
    }

    public double GetHeroBaseCost(int heroID, double purchaseCost)
    {          
        double baseCost = 0;
        if(!IsEvolved(heroID))
        {
            baseCost = purchaseCost;
        } else
        {
            baseCost = purchaseCost * 10;
        }

        return Math.Ceiling(baseCost);
    }

    public double GetHeroCostBuySkill(int heroID, int reqLevel)
    {
        double cost = 0;
        if (!IsEvolved(heroID))
        {
            // Non-evolved heroes pay five times the upgrade cost at the required level; evolved
            // heroes pay half.
            cost = 5 * GetUpgradeCostByLevel(heroID, reqLevel);
        }
        else
        {
            cost = 0.5 * GetUpgradeCostByLevel(heroID, reqLevel);
        }
        return cost;
    }

    public bool IsEvolved(int heroID)
    {
        // A hero counts as evolved once its stored level (y) is above 1000.
        return GameStatic.HeroStatic[heroID].y > 1000;
    }

    public double GetNextArtifactCost()
    {
        // n starts at 1 and adds one for each owned artifact (x > 0), and the cost is floor(n ×
        // 1.35^n). With none owned it is 1; with two owned, n = 3 gives 7.
        int iArt = 1;
        for (int i = 0; i < GameStatic.ArtifactInfo.Length; i++)
        {
            if (GameStatic.Artifacts[GameStatic.ArtifactInfo[i].Id].x > 0)
            {
                iArt++;
            }
        }

        return Math.Floor(iArt * Math.Pow(1.35, iArt));
    }

    public double GetArtifactUpgradeCost(ArtifactInfo artifact)
    {
        // The cost is for the next level: CostCoEff × (level + 1)^CostExpo, rounded.
        double cost = artifact.CostCoEff * Math.Pow(GameStatic.Artifacts[artifact.Id].x + 1, artifact.CostExpo);
        return Math.Round(cost);
    }

    public double GetEffectArtifactBonus(ArtifactInfo artifact)
    {
        double returnBonus = artifact.BonusBaseEffect * GameStatic.Artifacts[artifact.Id].x;
        return returnBonus;
    }
    public double GetDamageArtifactBonus(ArtifactInfo artifact)
    {
        if (GameStatic.Artifacts[artifact.Id].x > 0)
        {
            // Level 1 gives BonusBaseDmg and each further level adds half of it, so level 3 gives
            // double.
            double returnDmg = artifact.BonusBaseDmg * (1 + 0.5 * (GameStatic.Artifacts[artifact.Id].x - 1));
            return returnDmg;
        }
        else
        {
            return 0;
        }
    }
    public double GetAllDamageArtifactBonus()
    {
        double returnDmg = 0;
        int iCount = GameStatic.Artifacts.Length;
        for (int i = 0; i < iCount; i++)
        {
            // Adds the y value of every artifact whose x is nonzero.
            if (GameStatic.Artifacts[i].x != 0)
            {
                returnDmg += GameStatic.Artifacts[i].y;
            }
        }
        return returnDmg;
    }

    public double GetTotalHeroDPS()
    {
        // Stepping by 7 visits slots 0, 7, 14 and 21. GetDPS covers each slot and the six slots
        // after it.
        int iHeroCount = 22;        
        double fReturn = 0;
        for (int i = 0; i < iHeroCount; i += 7)
        {
            if (GameStatic.HeroStatic[i].x != 0)
            {
                fReturn += GetDPS(i);
            }
        }

        return fReturn*GameStatic.VipProperty[4];
    }

    public double OfflineGold(float time)
    {
        double fReturn = 0;
        // Artifact 0's x raises the gold per kill. Each kill takes BaseHP / DPS + 0.5 seconds, or
        // 0.5 seconds when DPS is zero.
        double artifactBestGold = BaseGold * (1f + GameStatic.Artifacts[0].x);
        double secondsPerKill = GetTotalHeroDPS() == 0 ? 0.5 : (BaseHP / GetTotalHeroDPS()) + 0.5;

        // time is capped at 4320. For example, BaseGold 10, no artifacts, time 100 and DPS equal
        // to BaseHP give 10 × 100 / 1.5 ≈ 666.7.
        fReturn = artifactBestGold * Math.Min(time, 4320) * (1 + GameStatic.Artifacts[12].x) / secondsPerKill;

        return fReturn;
    }

    public double Gift1Hours()
    {
        // Uses the same 2500 × BaseGold reward as FirstPurchase.
        return BaseGold * 2500;
    }

    public double FirstPurchase()
    {
        return BaseGold * 2500;
    }
}
