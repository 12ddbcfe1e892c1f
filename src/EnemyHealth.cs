using UnityEngine;

/// <summary>
/// Full and current health of the enemy object; the Enemies script on its child takes the hits.
/// </summary>
public class EnemyHealth : MonoBehaviour
{
	public double MaxHealth;
	public double CurrentHealth;
}
