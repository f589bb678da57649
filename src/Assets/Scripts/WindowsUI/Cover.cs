/*
 * Runs the title screen and the free mode unlock. Awake forces IsFreeMode to 0 after ensuring the
 * first-run defaults. Start shows the lock state, the unlock tip and the price, applies a
 * restorable store purchase and wires the rewarded ad button. Coins, a rewarded ad or a store
 * purchase each end in FreeModeUnlockSucceed. That method stores the flag and refreshes this
 * screen and every FreeModeLockInfo.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class Cover : ZallalinComponent
{

    public Toggle music;
    public Toggle sound;
    bool isSettingOpen = false;

    public Text freeModeFriceText;
    public string freeModePrice = "$3.99";

    public string freeModeKey = "FreeModeKey_6";

    public int coinPrice = 0;
    public Text coinInfo;
    public Image coinInfoFill;
    public GameObject watchAdButton;
    public GameObject coinUnlockButton;
    public GameObject LockFreemodeImage;
    public GameObject nomalFreemodeImage;
    public RewardWatchAdButton WatchReward;

    void Awake()
    {
      ModeInfo.GetSington().GameStartSet();
      // Every visit to this screen starts outside free mode; OnFreeMode sets the flag again when
      // the player enters it.
      PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 0);
    }

    public void CheckFreeModeIsUnlock()
    {
        if(!ModeInfo.GetSington().UnlockFreeMode())
        {
            LockFreemodeImage.SetActive(true);
            nomalFreemodeImage.SetActive(false);
        }
        else{
            LockFreemodeImage.SetActive(false);
            nomalFreemodeImage.SetActive(true);
        }
    }

    // Use this for initialization
    void Start()
    {
        UITween.ShowTween("Cover");
        CheckFreeModeIsUnlock();
        CheckShowFreeModeUnlockTip();

        Main.Sington();

        FreshPriceText();
        // A purchase the SDK reports as restorable unlocks free mode at once, and BuySucceeded
        // also logs the dollars analytics event.
        if (ZallalinSDK.Instance().CheckRestoreItem(GetFreeModePurchaseKey()))
        {
            BuySucceeded();
        }

        if (WatchReward != null)
        {
            // The ad button calls OnClickWatchVideo to request a rewarded ad for itself, and calls
            // SuccessWatchADs when the ad finishes.
            WatchReward.finishWatchAdAction = SuccessWatchADs;
            WatchReward.availableActionButton = this.OnClickWatchVideo;
        }
    }

    private void OnClickWatchVideo(RewardWatchAdButton target)
    {
        ZallalinSDK.Instance().WatchRewardAd(target);
    }
  
    public void SuccessWatchADs()
    {
        FreeModeUnlockSucceed();
        GoogleAnalyticsV4.getInstance().LogEvent("UnlockFreeModeby watchad", Application.loadedLevelName, "", 0);
    }

    void Update()
    {
        // Runs only while free mode is locked. With money 300 and coinPrice 1000, the label reads
        // 300/1000 and the fill is 0.3; the ad button shows and the coin button hides. From 1000
        // coins the two buttons swap, and SetActive is called only when a state differs.
        if (LockFreemodeImage.activeSelf)
        {
            float money = Main.Sington().GetUserData().money;

            if (coinInfo != null)
            {
                coinInfo.text = money + "/" + coinPrice;
            }
            if (coinInfoFill != null)
            {
                coinInfoFill.fillAmount = money / coinPrice;
            }

            bool isMoneyEnough = money >= coinPrice;
            if (watchAdButton != null && watchAdButton.activeSelf != !isMoneyEnough)
            {
                watchAdButton.SetActive(!isMoneyEnough);
            }

            if (coinUnlockButton != null && coinUnlockButton.activeSelf != isMoneyEnough)
            {
                coinUnlockButton.SetActive(isMoneyEnough);
            }
        }
    }

    public void OnSetting()
    {
        if (!isSettingOpen)
        {
            isSettingOpen = true;
            UITween.ShowTween("Setting");
        }
        else
        {
            isSettingOpen = false;
            UITween.HideTween("Setting");
        }
    }

    public void OnCloseSetting()
    {
        isSettingOpen = false;
        UITween.HideTween("Setting");
    }

    public void OnHelp()
    {
        ChangeScene.StartChange("Help", 2);
    }

    public void OnProMode()
    {
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 0);
        // The first pro mode start on this device goes straight into level 1 of the ingame scene;
        // later starts open the Garage.
        if (PlayerPrefs.GetInt("FristTime", 0) == 0)
        {
            PlayerPrefs.SetInt("FristTime", 1);
            Main.Sington().GetUserData().nowlevel = 1;
            Loading.LoadScene("ingame", "Loading");
        }
        else
        {
            Loading.LoadScene("Garage", "Loading");
        }
    }

    public void OnFreeMode()
    {
        // An unlocked free mode enters the Garage and sets both IsFreeMode and
        // HaveEnteredFreeMode; a locked one opens the unlock panel.
        if (ModeInfo.GetSington().UnlockFreeMode())
        {
            Loading.LoadScene("Garage", "Loading");
            PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
            PlayerPrefs.SetInt(ModeInfo.GetSington().HaveEnteredFreeMode, 1);
        }
        else
        {
            UITween.ShowTween("FreeModePanel");
        }
    }

    public void HideFreePanel()
    {
        UITween.HideTween("FreeModePanel");
    }

    public void CheckShowFreeModeUnlockTip()
    {
        // The tip appears once free mode is unlocked and stays until the player has entered free
        // mode.
        if (ModeInfo.GetSington().UnlockFreeMode() && PlayerPrefs.GetInt(ModeInfo.GetSington().HaveEnteredFreeMode, 0) == 0)
        {
            UITween.ShowTween("FreeModeUnlockTip");
        }
        else
        {
            UITween.SetTweenHide("FreeModeUnlockTip");
        }
    }



    public void FreshPriceText()
    {
        if (freeModeFriceText != null)
        {
            freeModeFriceText.text = freeModePrice;
        }
    }

    public void OnRealMoneyBuy()
    {
        ZallalinSDK.Instance().BillItem(this, GetFreeModePurchaseKey());
    }

    public string GetFreeModePurchaseKey()
    {
        return freeModeKey;
    }

    public void BuyFreeMode()
    {
        // With less money than coinPrice, nothing happens.
        if (Main.Sington().GetUserData().money >= coinPrice)
        {
            Main.Sington().GetUserData().money -= coinPrice;
            MasterAudio.PlaySound("Buy");
            FreeModeUnlockSucceed();
        }
    }

    public override void BuySucceeded()
    {
        FreeModeUnlockSucceed();
        GoogleAnalyticsV4.getInstance().LogEvent("UnlockFreeModeby dollars", Application.loadedLevelName, "", 0);
    }

    private void FreeModeUnlockSucceed()
    {
        PlayerPrefs.SetInt(ModeInfo.GetSington().FreeModeIsUnLock, 1);
        HideFreePanel();
        CheckFreeModeIsUnlock();
        CheckShowFreeModeUnlockTip();
        // Rerunning Start makes every FreeModeLockInfo in the scene hide its lock objects and show
        // its tip.
        foreach (FreeModeLockInfo info in FindObjectsOfType<FreeModeLockInfo>()) info.Start();
    }

    public void OnTestBuy()
    {
        // Sets the flag and hides the panel without refreshing the lock images or the tip.
        PlayerPrefs.SetInt(ModeInfo.GetSington().FreeModeIsUnLock, 1);
        HideFreePanel();
    }
}
