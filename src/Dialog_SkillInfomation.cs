using UnityEngine;

/// <summary>
/// Shows the page of the skill whose info button was clicked (1 to 6); chosen every frame, so a
/// second click while the dialog is open turns to that skill's page.
/// </summary>
public class Dialog_SkillInfomation : MonoBehaviour
{
	public int skillIndex;
	public GameObject[] Pages;

	void Update()
	{
		for (int i = 0; i < Pages.Length; i++)
			Pages[i].SetActive(i == skillIndex - 1);
	}
}
