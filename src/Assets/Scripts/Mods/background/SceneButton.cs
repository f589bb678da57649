/*
 * Drives one entry in the map selection list. LoadData fills it from a GDESceneDataData record
 * looked up by key, and the FreashSceneChoose broadcast makes it compare the user's nowScene with
 * its own key. The selected entry shows its outline, moves its two buy buttons to the BuyPosition
 * markers, fills MapViewInfo and posts FreashInfo. The others hide their outline and park their
 * buy buttons far below. Coins, a rewarded ad or a store purchase unlock the map by the same
 * steps: set isunlcok, select it, redraw and rebroadcast.
 */
using UnityEngine;
using GameDataEditor;
using DarkTonic.MasterAudio;
using UnityEngine.UI;

public class SceneButton : ZallalinComponent {

    public Text sceneName;
    public Text needCoin;
    public Text needMoney;
    public Image view;
    public Image lockImage;
    public Image outLine;

    public GameObject buyButton;
    public GameObject buyButton2;

    public GDESceneDataData data;

    // Use this for initialization
    void Awake () {
        // Every button listens for the same broadcast and decides for itself whether it is the
        // selected one.
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashSceneChoose");
    }

    public void LoadData(string key)
    {
        Main.Sington().GetGameDate().TryGetCustom<GDESceneDataData>(key, out data);

        view.sprite = Resources.Load<Sprite>("Icon/" + data.viewImage);
        needCoin.text = string.Empty + data.money;
        needMoney.text = string.Empty + data.usd;
        sceneName.text = data.sceneShowName.ToUpper();

        if (data.isunlcok)
        {
            view.color = Color.white;
            lockImage.gameObject.SetActive(false);
            buyButton.SetActive(false);
            buyButton2.SetActive(false);
        }
        else
        {
            // Multiplying white by 0.5 also halves alpha, giving (0.5, 0.5, 0.5, 0.5): a dimmed,
            // half-transparent preview for locked maps.
            view.color = Color.white * 0.5f;
            lockImage.gameObject.SetActive(true);
            buyButton.SetActive(true);
            buyButton2.SetActive(true);
        }

        // The buy buttons move from this button's hierarchy to its parent. FreashSceneChoose then
        // places them at the BuyPosition markers or parks them at y -100000 instead of
        // deactivating them.
        buyButton.transform.parent = transform.parent;
        buyButton2.transform.parent = transform.parent;

    }

    //当选中此地图时，会发生一些事情
    void FreashSceneChoose()
    {
        // The broadcast can arrive before LoadData has set data, since Awake registers first.
        if (data == null)
        {
            return;
        }

        if (Main.Sington().GetUserData().nowScene == data.Key)
        {
            outLine.gameObject.SetActive(true);

            NotificationCenter.DefaultCenter.PostNotification(this, "FreashInfo");

            // Needs active scene objects named BuyPosition1 and BuyPosition2.
            buyButton.transform.position = GameObject.Find("BuyPosition1").transform.position;
            buyButton2.transform.position = GameObject.Find("BuyPosition2").transform.position;
        }
        else
        {
            outLine.gameObject.SetActive(false);
            buyButton.transform.position = new Vector3(0, -100000, 0);
            buyButton2.transform.position = new Vector3(0, -100000, 0);
        }

        if (Main.Sington().GetUserData().nowScene == data.Key)
        {
            // The last argument is true for a locked map, and the LockMapButton tween follows the
            // same lock state.
            FindObjectOfType<MapViewInfo>().Show(view.sprite, data.sceneShowName.ToUpper(), !data.isunlcok);

          if(data.isunlcok)
          {
            UITween.HideTween("LockMapButton");
          }
          else
          {
            UITween.ShowTween("LockMapButton");
          }
        }
    }

    public void OnClick()
    {
        // A click on the map that is already selected and unlocked opens the Garage; any other
        // click only selects it. For example, a first click sets nowScene and the broadcast
        // highlights this entry, and a second click loads the Garage.
        if(data.isunlcok && Main.Sington().GetUserData().nowScene == data.Key)
        {
            Loading.LoadScene("Garage", "Loading");
        }

        Main.Sington().GetUserData().nowScene = data.Key;

        NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
    }

    public void OnBuy()
    {
        // BuyYes is passed by name as the dialog's confirm callback.
        InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna unlock this MAP?", "BuyYes");
    }
  
    public void WhyNoAd()
    {
      InfoWindowsCtrl.AddInfo(this.gameObject, InfoWindowsCtrl.notAdCheckInternet);
    }

    public void OnBuyByRealMoney()
    {
        Debug.Log(data.paykey);
        ZallalinSDK.Instance().BillItem(this, data.paykey);
    }

    public override void OnRewardAdCompleted()
    {
        // Unlocks the map, selects it, and redraws through LoadData, which hides the lock and buy
        // buttons. It then plays the sound and rebroadcasts so every button updates its highlight.
        data.isunlcok = true;
        Main.Sington().GetUserData().nowScene = data.Key;
        this.LoadData(data.Key);
        MasterAudio.PlaySound("Buy");
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
    }

    public override void BuySucceeded()
    {
        data.isunlcok = true;
        Main.Sington().GetUserData().nowScene = data.Key;
        this.LoadData(data.Key);
        MasterAudio.PlaySound("Buy");
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
    }

    void BuyYes() {
      // With money 500 and a price of 300, the user keeps 200 and the map unlocks. With less than
      // the price, a not-enough-money dialog offers GoShop instead.
      if (Main.Sington().GetUserData().money >= data.money)
      {
          Main.Sington().GetUserData().money -= data.money;
          data.isunlcok = true;
          Main.Sington().GetUserData().nowScene = data.Key;
          this.LoadData(data.Key);
          MasterAudio.PlaySound("Buy");
          NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
      }
      else
      {
          InfoWindowsCtrl.AddInfo(this.gameObject, InfoWindowsCtrl.notEnoughtMoney, "GoShop");
      }
    }

    void GoShop()
    {
      GameWindowInterface.OpenWindow(GameWindow.Shop);
    }
}
