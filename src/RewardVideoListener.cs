/*
 * While enabled, adds 10000 gold each time a rewarded video completes.
 */
using UnityEngine;

public class RewardVideoListener : MonoBehaviour
{
	void OnEnable()
	{
		RewardVideoGetway.onRewardVideoAdComplete += this.OnAdCompleteEvent;
	}

	void OnDisable()
	{
		RewardVideoGetway.onRewardVideoAdComplete -= this.OnAdCompleteEvent;
	}

	void OnAdCompleteEvent()
	{
		GameStatic.Gold += 10000;
	}


}
