/*
 * Fills the title and description when enabled by replacing "{1}". The title gets skill Index's
 * level (y), and the description gets z + y × nextProperty. For example, z 10, y 3 and
 * nextProperty 5 give 25.
 */
using UnityEngine;

public class UIBaseNobitaInfomation : MonoBehaviour {
	public int Index;
	public TMPro.TextMeshPro UI_TxtTitle;
	public TMPro.TextMeshPro UI_TxtDesc;
	public int nextProperty;

	[HideInInspector]
	public string strTitle,strDesc;
	void OnEnable () {
		UI_TxtTitle.text = strTitle.Replace("{1}",GameStatic.PlayerSkinProperty[Index].y.ToString());
		UI_TxtDesc.text = strDesc.Replace("{1}",""+GetSkillProperty(Index));
	}

	float GetSkillProperty(int IDSkill)
	{
		return GameStatic.PlayerSkinProperty[IDSkill].z + GameStatic.PlayerSkinProperty[IDSkill].y * nextProperty;
	}
}
