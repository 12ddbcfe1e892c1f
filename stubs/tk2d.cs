// Stand-in for the 2D Toolkit plug-in (tk2d): sprites with a blank placeholder image, clipped
// sprites, text meshes and clickable UI items.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public string spriteName;
	public Vector3 scale = Vector3.one;
	public Color color = Color.white;
	public Vector3 boundsCenter;

	public void SetSprite(string name) { spriteName = name; }

	/// <summary>The blank placeholder is 100 by 100, centred on boundsCenter, which is zero unless the sprite's anchor is off centre.</summary>
	public Bounds GetUntrimmedBounds() { return new Bounds(boundsCenter, new Vector3(100 * scale.x, 100 * scale.y, 0)); }
}

public class tk2dClippedSprite : MonoBehaviour
{
	public Rect ClipRect = new Rect(0, 0, 1, 1);
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
	public Color color = Color.white;

	/// <summary>The text is shown as soon as it is set.</summary>
	public void Commit() { }
}

/// <summary>A click sends the message method to the target, with the item as its argument.</summary>
public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName;

	public void SimulateClick() { sendMessageTarget.SendMessage(SendMessageOnClickMethodName, this); }
}
