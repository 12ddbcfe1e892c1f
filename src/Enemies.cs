using UnityEngine;

/// <summary>
/// The hittable part of an enemy, a child of the object that holds its EnemyHealth. It is the
/// target of every hit while it lives, and dies once.
/// </summary>
public class Enemies : MonoBehaviour
{
	public bool isBoss;
	public GameObject HpNormal;
	public GameObject HpCrit;

	private bool isDead = false;

	void Awake()
	{
		Nobita.ScriptEnemies = this;
	}

	void OnDestroy()
	{
		if (Nobita.ScriptEnemies == this)
			Nobita.ScriptEnemies = null;
	}

	/// <summary>
	/// Takes a tap or skill hit and floats its damage number, the crit one for a crit.
	/// </summary>
	public void EnemiesHitDamage(double damage, bool isCrit)
	{
		GameObject hpObj = Instantiate(isCrit ? HpCrit : HpNormal, transform.position, Quaternion.identity);
		hpObj.GetComponent<HpScript>().fDamage = damage;
		EnemiesHitDamageNone(damage);
	}

	/// <summary>
	/// Takes a hero hit, which shows no number.
	/// </summary>
	public void EnemiesHitDamageNone(double damage)
	{
		EnemyHealth health = transform.parent.gameObject.GetComponent<EnemyHealth>();
		health.CurrentHealth -= damage;
		if (health.CurrentHealth <= 0)
			Death(health);
	}

	public void Death(EnemyHealth health)
	{
		if (isDead)
			return;
		isDead = true;
		health.CurrentHealth = 0;
		GameStatic.SetAchievmentProcess(0, 1);
		if (isBoss)
			GameStatic.SetAchievmentProcess(6, 1);
		GameObject gameController = GameObject.FindGameObjectWithTag("GameController");
		gameController.GetComponent<GameController>().SpawnGolds(isBoss ? Formulas.Instance.BossGold : Formulas.Instance.BaseGold);
		if (Nobita.ScriptEnemies == this)
			Nobita.ScriptEnemies = null;
		gameController.GetComponent<SpawnController>().EnemyDeath(isBoss);
		Destroy(health.gameObject);
	}
}
