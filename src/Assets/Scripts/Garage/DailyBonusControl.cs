using System;
using UnityEngine;
using DarkTonic.MasterAudio;

public class DailyBonusControl : MonoBehaviour
{
    public int reward = 100;

    static string Today()
    {
        return DateTime.Now.ToString("yyyyMMdd");
    }

    public static bool TodayIsFirstEnterGame()
    {
        if (PlayerPrefs.GetString("DailyFirstEnter", string.Empty) == Today())
        {
            return false;
        }
        PlayerPrefs.SetString("DailyFirstEnter", Today());
        return true;
    }

    // once a day
    public void OnClaim()
    {
        if (PlayerPrefs.GetString("DailyBonusClaimed", string.Empty) != Today())
        {
            PlayerPrefs.SetString("DailyBonusClaimed", Today());
            Main.Sington().GetUserData().money += reward;
            MasterAudio.PlaySound("Buy");
        }
        UITween.HideTween("DailyBonus");
    }
}
