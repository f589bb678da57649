using UnityEngine;

// a watch-ad button: after the ad, target gets function (the car's: Garage "BuyCarWithAD"; the item panel's: NewUnlockItem "OnWatched")
public class WatchAdToUnlockItem : ZallalinComponent
{
    public GameObject target;
    public string function;

    public static void CloseInfo()
    {
        UITween.HideTween("WatchAdToUnlockItem");
    }

    public void OnWatchAdToUnlock()
    {
        if (ZallalinSDK.Instance().IsRewardAdReady())
        {
            ZallalinSDK.Instance().WatchRewardAd(this);
        }
        else
        {
            InfoWindowsCtrl.AddInfo(gameObject, InfoWindowsCtrl.notAdCheckInternet, string.Empty, true);
        }
    }

    public override void OnRewardAdCompleted()
    {
        target.SendMessage(function);
    }
}
