// Stand-in for the TextMeshPro plug-in (TMPro): world and UI texts.
using UnityEngine;

namespace TMPro
{
	public class TextMeshPro : MonoBehaviour
	{
		public string text;
		public float fontSize;
		public Color color = Color.white;
	}

	public class TextMeshProUGUI : MonoBehaviour
	{
		public string text;
	}
}
