using System.Collections;
using UnityEngine;

/// <summary>
/// Counts the skill cooldowns down, second by second, in PlayerSkinProperty[i].w so that a save
/// keeps them, and shows the skill's button again at 0.
/// </summary>
public class EnergyBarController : MonoBehaviour
{
	/// <summary>
	/// Starts the cooldown of a skill that has just been used.
	/// </summary>
	public void ActiveAndCoolDown(int index, int seconds)
	{
		StartCoroutine(CoolDown(index, seconds));
	}

	/// <summary>
	/// Resumes a saved cooldown while the skill's button stays hidden.
	/// </summary>
	public void DeActiveAndCoolDown(int index, int seconds)
	{
		StartCoroutine(CoolDown(index, seconds));
	}

	IEnumerator CoolDown(int index, int seconds)
	{
		GameStatic.PlayerSkinProperty[index].w = seconds;
		while (GameStatic.PlayerSkinProperty[index].w > 0)
		{
			yield return new WaitForSeconds(1);
			GameStatic.PlayerSkinProperty[index].w--;
		}
		GetComponent<UIController>().UI_Skills[index].SetActive(true);
	}
}
