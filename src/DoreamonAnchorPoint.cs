/// <summary>
/// The nine anchor points of a frame: its corners, its edge midpoints and its centre.
/// </summary>
public enum DoreamonAnchorPoint
{
	Top_Left,
	Top_Center,
	Top_Right,
	Left,
	Center,
	Right,
	Bottom_Left,
	Bottom_Center,
	Bottom_Right
}
