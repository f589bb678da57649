// Plain stand-in for the Heyzap ads manager: no banner ad offline
using UnityEngine;

public class HeyzapAdsManager
{
    static readonly HeyzapAdsManager instance = new HeyzapAdsManager();

    public static HeyzapAdsManager Instance()
    {
        return instance;
    }

    public void ShowBannerAd()
    {
        Host.Print("ad: banner not shown");
    }
}
