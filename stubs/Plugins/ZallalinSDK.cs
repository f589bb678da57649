// Plain stand-in for the Zallalin SDK (billing, ads): billing answers unpaid, no ad is ever ready, unless a test flips a switch
using UnityEngine;

public class ZallalinComponent : MonoBehaviour
{
    public virtual void BuySucceeded() { }
    public virtual void OnRewardAdCompleted() { }
}

public class ZallalinSDK
{
    public enum InterstitialAdsType { InterstitialHeyzapAds, InterstitialHouseAd }

    // test switches only (cleared by Host.Reset): a purchase is paid, a reward ad is ready and finishes
    public static bool testPaid, testAdReady;
    static readonly ZallalinSDK instance = new ZallalinSDK();

    static ZallalinSDK()
    {
        Host.reset += () => testPaid = testAdReady = false;
    }

    public static ZallalinSDK Instance()
    {
        return instance;
    }

    public void BillItem(ZallalinComponent target, string key)
    {
        if (testPaid)
            target.BuySucceeded();
        else
            Host.Print("billing: " + key + " not paid");
    }

    public bool CheckRestoreItem(string key)
    {
        return false;
    }

    public bool IsRewardAdReady()
    {
        return testAdReady;
    }

    public void WatchRewardAd(ZallalinComponent target)
    {
        if (testAdReady)
            target.OnRewardAdCompleted();
        else
            Host.Print("ad: no reward ad ready");
    }

    public void ShowInterstitialAds(InterstitialAdsType type)
    {
        Host.Print("ad: " + type + " not shown");
    }

    public void HideBannerAd()
    {
        Host.Print("ad: banner hidden");
    }
}
