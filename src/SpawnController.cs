using UnityEngine;

/// <summary>
/// Places the unlocked heroes and spawns the monsters and bosses of the current level, and moves
/// the stage on after each kill.
/// </summary>
public class SpawnController : MonoBehaviour
{
	/// <summary>
	/// Parents of the base heroes 0, 7, 14 and 21.
	/// </summary>
	public Transform[] arrTransHeroesParent;
	public GameObject HeroPrefab;
	public GameObject EnemyPrefab;

	private GameController scrGameController;
	private UIController scrUIController;

	void Start()
	{
		scrGameController = GetComponent<GameController>();
		scrUIController = GetComponent<UIController>();
		for (int i = 0; i < 22; i += 7)
		{
			if (GameStatic.HeroStatic[i].x != 0)
			{
				GameObject hero = Instantiate(HeroPrefab);
				hero.transform.parent = arrTransHeroesParent[i / 7];
				hero.transform.localPosition = Vector3.zero;
				hero.GetComponent<Heroes>().HeroID = i;
			}
		}

		if (GameStatic.MiniLevel == 10)
			SpawnBoss();
		else
			SpawnNewEnemy();
	}

	public void SpawnNewEnemy()
	{
		string[] listMonster = CSVReader.List_GameLevel[GameController.GetGameLevel()].listMonster;
		Spawn(listMonster[Random.Range(0, listMonster.Length)].Trim(), Formulas.Instance.BaseHP, false);
	}

	public void SpawnBoss()
	{
		Spawn(CSVReader.List_GameLevel[GameController.GetGameLevel()].bossID, Formulas.Instance.BossHP, true);
		scrGameController.BossNotify(GameStatic.Level % 5 == 4 ? 1 : 0);
		scrUIController.StartInvoke();
	}

	/// <summary>
	/// Replaces the enemy under EnemyStore with a new one of the given id and health.
	/// </summary>
	void Spawn(string id, double health, bool isBoss)
	{
		for (int i = 0; i < scrGameController.EnemyStore.childCount; i++)
			Destroy(scrGameController.EnemyStore.GetChild(i).gameObject);
		GameObject enemy = Instantiate(EnemyPrefab);
		enemy.name = id;
		enemy.transform.parent = scrGameController.EnemyStore;
		enemy.transform.localPosition = Vector3.zero;
		enemy.GetComponent<EnemyHealth>().MaxHealth = health;
		enemy.GetComponent<EnemyHealth>().CurrentHealth = health;
		enemy.transform.GetChild(0).GetComponent<Enemies>().isBoss = isBoss;
	}

	/// <summary>
	/// A monster raises the mini level, up to the boss at 10, except in endless mode; a boss opens
	/// the next level.
	/// </summary>
	public void EnemyDeath(bool isBoss)
	{
		if (!isBoss)
		{
			if (!scrUIController.isEndless)
			{
				GameStatic.MiniLevel++;
				scrGameController.NextMiniLevel();
				if (GameStatic.MiniLevel == 10)
				{
					SpawnBoss();
					return;
				}
			}
			SpawnNewEnemy();
			return;
		}

		scrUIController.DismissInvoke();
		scrUIController.UI_Btn_Boss.SetActive(false);
		GameStatic.Level++;
		GameStatic.MiniLevel = 1;
		GameStatic.SetAchievmentProcess(2, 1);
		Formulas.Instance.SetNewBaseHP(GameStatic.Level);
		Formulas.Instance.SetNewCostPlayer(GameStatic.PlayerLevel);
		Formulas.Instance.SetNewBossHP();
		Formulas.Instance.SetNewBaseGold();
		scrGameController.NextLevel();
		scrGameController.SetNewBackground();
		EventManager.FireNextLevel();
		scrGameController.SetLevelIcon(80, false);
		if (GameStatic.Level % 5 == 0)
			scrGameController.MagicUnlockStage();
		SpawnNewEnemy();
	}
}
