/*
 * Static relay for rewarded-video events. Each method raises its matching event and does nothing
 * when no handler is attached. The EventHandler events pass a null sender and EventArgs.Empty, and
 * the other events take no arguments.
 */
using System;

public static class RewardVideoGetway
{
	public delegate void RewardVideo_AdCompleteEvent();
	public delegate void RewardVideo_AdShowEvent();

	public static event RewardVideo_AdCompleteEvent onRewardVideo_AdShow;
	public static event EventHandler RewardVideo_AdReadyEvent;
	public static event EventHandler RewardVideo_AdErrorEvent;
	public static event RewardVideo_AdCompleteEvent onRewardVideoAdComplete;
	public static event EventHandler RewardVideo_AdCancelEvent;

	public static void RewardVideo_AdShow()
	{
		if (onRewardVideo_AdShow != null){
			onRewardVideo_AdShow();
		}
	}

	public static void RewardVideo_AdReady()
	{
		if ( RewardVideo_AdReadyEvent != null){
			RewardVideo_AdReadyEvent(null, EventArgs.Empty);
		}
	}

	public static void RewardVideo_AdError()
	{
		if ( RewardVideo_AdErrorEvent != null) {
			RewardVideo_AdErrorEvent(null, EventArgs.Empty);
		}
	}

	public static void RewardVideo_AdComplete()
	{
		if (onRewardVideoAdComplete != null)
		{
			onRewardVideoAdComplete();
		}
	}

	public static void RewardVideo_AdCancel()
	{
		if ( RewardVideo_AdCancelEvent != null){
			RewardVideo_AdCancelEvent(null, EventArgs.Empty);
		}
	}
}
