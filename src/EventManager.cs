/// <summary>
/// Static relay for game events; each Fire method checks for subscribers first, so raising an
/// event with none attached does nothing.
/// </summary>
public static class EventManager
{
	public delegate void GameEvent();
	public delegate void HeroEvent(int heroID);

	public static event GameEvent onGoldChanged;
	public static event GameEvent onAchievmentChanged;
	public static event GameEvent onTutorialOpen;
	public static event GameEvent onTutorialClose;
	public static event GameEvent NextLevelListener;
	public static event HeroEvent HeroUnlockListener;

	public static void FireOnGoldChanged()
	{
		if (onGoldChanged != null){
			onGoldChanged();
		}
	}

	public static void FireOnAchievmentChanged()
	{
		if (onAchievmentChanged != null){
			onAchievmentChanged();
		}
	}

	public static void FireOnTutorialOpen()
	{
		if (onTutorialOpen != null){
			onTutorialOpen();
		}
	}

	public static void FireOnTutorialClose()
	{
		if (onTutorialClose != null){
			onTutorialClose();
		}
	}

	public static void FireNextLevel()
	{
		if (NextLevelListener != null){
			NextLevelListener();
		}
	}
}
