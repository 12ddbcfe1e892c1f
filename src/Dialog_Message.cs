/*
 * Declares the message dialog's type, whose only value is VideoAds, and the script holding it.
 */
using UnityEngine;

public enum DialogType
{
	VideoAds
}

public class Dialog_Message : MonoBehaviour
{
	public DialogType mType;
}
