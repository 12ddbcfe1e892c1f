/*
 * Keeps one shared AdController, created on first use, whose ShowAd shows a Heyzap interstitial
 * ad.
 */
using Heyzap;

public class AdController
{
	protected AdController() { }

	private static AdController _instance = null;

	public static AdController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new AdController();
			}

			return _instance;
		}
	}

	public void ShowAd()
	{
		HZInterstitialAd.Show();
	}
}
