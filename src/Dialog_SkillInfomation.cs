using UnityEngine;

public class Dialog_SkillInfomation : MonoBehaviour
{
	public int skillIndex;
}
