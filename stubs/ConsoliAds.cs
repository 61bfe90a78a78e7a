// Stand-in of the ad service: there are no ad networks here. A rewarded video shows at once and is
// watched to its end, so it raises the shown event as a watched ad would.
using UnityEngine;

public static class ConsoliAds
{
    public static event System.Action onRewardedVideoAdShownEvent;

    internal static void rewardedVideoShown()
    {
        if (onRewardedVideoAdShownEvent != null)
        {
            onRewardedVideoAdShownEvent();
        }
    }
}

public static class ConsoliGSSUtills
{
    public static void showRewardedVideo()
    {
        Debug.Log("Rewarded video shown");
        ConsoliAds.rewardedVideoShown();
    }

    public static void logScreen(string message)
    {
        Debug.Log(message);
    }

    // Ads stay off from now on: MyStoreHandler.Start reads the same key.
    public static void removeAds()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
    }
}
