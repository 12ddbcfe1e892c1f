/*
 * Checks the game's data rules: CSV splitting and level rows, number and time formats, a save and
 * reload of every stored kind, the save done on quit, and the Formulas curves for hit points,
 * costs, gold, hero DPS and artifact bonuses. Each test writes GameStatic fields directly, calls
 * the game code and compares against numbers built from the same constants, so a changed constant
 * in Formulas must change here too.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules of the data, the number formats, the save and the formulas.</summary>
public class DataRules : GameTest
{
	[Fact]
	public void CsvQuotedFieldsAndRowBounds()
	{
		GameObject holder = new GameObject("reader");
		holder.SetActive(false);
		CSVReader reader = holder.AddComponent<CSVReader>();
		// The outer quotes are removed and the comma inside them stays, but SplitCsvLine leaves
		// doubled quotes doubled. The empty third field is kept.
		Assert.Equal(new[] { "1", "a, \"\"b\"\"", "", "x" }, reader.SplitCsvLine("1,\"a, \"\"b\"\"\",,x"));
		string header = "h\nh\nh\nh\n";
		// Four header rows come first. With two data rows behind them c_GameLevel returns two
		// levels, so the header rows are skipped.
		string[,] grid = reader.SplitCsvGrid(header + "1,L,\"[7, 8]\",9,bg\n2,L,[5],6,bg2\n");
		Assert.Equal("a, \"b\"", reader.SplitCsvGrid("\"a, \"\"b\"\"\"")[0, 0]);
		var levels = reader.c_GameLevel(grid);
		Assert.Equal(2, levels.Count);
		// The bracketed list splits on the comma only, so the second id keeps its leading space.
		Assert.Equal(new[] { "7", " 8" }, levels[0].listMonster);
		Assert.Equal("bg2", levels[1].bgID);
		// Without a closing newline the last row yields no level, so only one of the two comes
		// back.
		Assert.Single(reader.c_GameLevel(reader.SplitCsvGrid(header + "1,L,[7],9,bg\n2,L,[5],6,bg2")));
	}

	[Fact]
	public void FormatNumberSuffixBounds()
	{
		// Below a thousand the fraction is dropped, not rounded, so 999.99 shows as 999.
		Assert.Equal("999", Utility.FormatNumber(999.99));
		Assert.Equal("1.00K", Utility.FormatNumber(1000));
		Assert.Equal("1.23M", Utility.FormatNumber(1234567));
		// Suffix pairs start at AA for 1e15 and reach ZZ for 1e90, as 9.99e92 = 999 × 1e90 shows.
		// 1.26e96 lies past that range and comes back in exponent form.
		Assert.Equal("1.00AA", Utility.FormatNumber(1E15));
		Assert.Equal("999.00ZZ", Utility.FormatNumber(9.99E92));
		Assert.Equal("1.26e96", Utility.FormatNumber(1.26e96));
		Assert.Equal("62:05", Utility.FormatTimeMinutes(TimeSpan.FromSeconds(3725)));
	}

	[Fact]
	public void SaveAndLoadRoundTripEveryKind()
	{
		Host.LoadScene("Loading");
		LifeCycleGame life = Get<LifeCycleGame>("LifeCycleGame");
		GameStatic.Gold = 1234567.891;
		GameStatic.VipProperty[4] = 1.1f;
		GameStatic.Artifacts[3] = new Vector3(1, 0.25f, 0.1f);
		// 1e126 is beyond float range, so it only comes back if the value is kept as a double.
		GameStatic.AchievmentProcess[1] = 1e126;
		GameStatic.AchievmentLevel[2] = 3;
		GameStatic.PlayerSkinProperty[2] = new Vector4(1, 4, 17, 1799);
		GameStatic.BonusCritChance = 0.03f;
		life.SaveGame();
		// UseFile clears the in-memory keys and rereads the file, so the load below sees only what
		// SaveGame wrote to disk.
		PlayerPrefs.UseFile(prefsFile);
		GameStatic.ResetAllStatics();
		GameStatic.VipProperty = new float[6];
		GameStatic.Artifacts = new Vector3[29];
		GameStatic.AchievmentProcess = new double[14];
		GameStatic.AchievmentLevel = new int[14];
		life.LoadGame();
		Assert.Equal(1234567.891, GameStatic.Gold);
		Assert.Equal(1.1f, GameStatic.VipProperty[4]);
		Assert.Equal(new Vector3(1, 0.25f, 0.1f), GameStatic.Artifacts[3]);
		Assert.Equal(1e126, GameStatic.AchievmentProcess[1]);
		Assert.Equal(3, GameStatic.AchievmentLevel[2]);
		Assert.Equal(new Vector4(1, 4, 17, 1799), GameStatic.PlayerSkinProperty[2]);
		Assert.Equal(0.03f, GameStatic.BonusCritChance);
		Assert.Equal(30, GameStatic.HeroStatic.Length);
	}

	[Fact]
	public void QuitEndsTheTutorialAndSaves()
	{
		Host.LoadScene("Loading");
		Host.Frame(0.05f);
		GameStatic.Gold = 42;
		Host.Quit();
		Assert.Equal(100, PlayerPrefs.GetInt("Tutorial"));
		Assert.Equal(42, PlayerPrefsX.GetDouble("Gold"));
		Assert.True(PlayerPrefs.HasKey("OfflineGold"));
	}

	[Fact]
	public void HealthAndCostCurvesChangeRate()
	{
		Formulas f = Formulas.Instance;
		f.SetNewBaseHP(160);
		// At level 160 the expected value grows by 1.57 for 156 steps and by 1.17 for five more.
		// The tolerance is relative because the number is huge.
		Assert.Equal(18.5 * Math.Pow(1.57, 156) * Math.Pow(1.17, 5), f.BaseHP, 1e-6 * f.BaseHP);
		f.SetNewCostPlayer(30);
		Assert.Equal(25 * Math.Pow(1.074, 30), f.CostPlayer, 9);
		GameStatic.Level = 200;
		f.SetNewBaseHP(0);
		f.SetNewBaseGold();
		// BaseHP is at its level-0 value of 29.045 and Level is 200, so 29.045 × (0.02 + 0.0675) ≈
		// 2.54, which rounds to 3.
		Assert.Equal(Math.Round(29.045 * (0.02 + 0.00045 * 150)), f.BaseGold);
	}

	[Fact]
	public void EvolvedHeroesUseTheirOwnCurve()
	{
		Formulas f = Formulas.Instance;
		GameStatic.HeroStatic[0].y = 1000;
		Assert.False(f.IsEvolved(0));
		GameStatic.HeroStatic[0].y = 1001;
		Assert.True(f.IsEvolved(0));
		double cost = Math.Ceiling(Math.Pow(1.075, 1001) * 500);
		Assert.Equal(cost, f.GetUpgradeCostByLevel(0, 1001));
		Assert.Equal(0.904 * Math.Pow(0.715, 33) * 0.075 * cost / 0.75, f.GetDPSByLevel(0, 1001), 1e-9 * cost);
		Assert.Equal(0.5 * cost, f.GetHeroCostBuySkill(0, 1001));
	}

	[Fact]
	public void HeroDpsAddsEvolutionsAndTheBossBonusOnlyAtTheBoss()
	{
		Formulas f = Formulas.Instance;
		GameStatic.HeroStatic[0] = new Vector3(1, 10, 0);
		GameStatic.HeroStatic[1] = new Vector3(1, 5, 0);
		GameStatic.BonusAllBossDamage = 0.5f;
		double sum = f.GetDPSByLevel(0, 10) * 2.0f + f.GetDPSByLevel(1, 5) * 2.4f;
		Assert.Equal(sum, f.GetDPS(0), 9);
		Assert.Equal(sum * 1.1f, f.GetTotalHeroDPS(), 9);
		GameStatic.MiniLevel = 10;
		Assert.Equal(sum * 1.5, f.GetDPS(0), 9);
		f.SetNewBaseHP(0);
		f.SetNewBaseGold();
		Assert.Equal(10 / (29.045 / (sum * 1.5 * 1.1f) + 0.5), f.OfflineGold(10), 9);
	}

	[Fact]
	public void ArtifactBonusesCountOwnedOnes()
	{
		Formulas f = Formulas.Instance;
		Assert.Equal(0, f.GetDamageArtifactBonus(GameStatic.ArtifactInfo[2]));
		GameStatic.Artifacts[2] = new Vector3(3, 0.3f, 0);
		GameStatic.Artifacts[5] = new Vector3(0, 0.7f, 0);
		Assert.Equal(0.3 * 2, f.GetDamageArtifactBonus(GameStatic.ArtifactInfo[2]), 9);
		Assert.Equal(0.2 * 3, f.GetEffectArtifactBonus(GameStatic.ArtifactInfo[2]), 6);
		// Only Artifacts[2] counts here. Artifacts[5] has level 0, so its 0.7 is left out.
		Assert.Equal(0.3f, f.GetAllDamageArtifactBonus(), 6);
		Assert.Equal(3, f.GetNextArtifactCost());
		Assert.Equal(Math.Round(0.7 * Math.Pow(4, 1.7)), f.GetArtifactUpgradeCost(GameStatic.ArtifactInfo[2]));
	}
}
