/*
 * Stand-in for the rewarded-ad manager (not its code): the ad is shown and watched to the end at
 * once, then the callback gives the reward.
 */
using UnityEngine;
using UnityEngine.Events;

public class AdManager
{
    public static readonly AdManager Instance = new AdManager();

    public void ShowAd(UnityEvent callback, string placement)
    {
        Debug.Log("Rewarded ad shown and watched to the end");
        callback.Invoke();
    }
}
