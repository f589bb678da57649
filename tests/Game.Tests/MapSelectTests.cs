// Tests of the map select, the info dialog and the shop window: maps, choosing, buying, dialogs
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using eeGames.Widget;
using Xunit;
using static UITween.TweenState;

public class MapSelectTests
{
    static SceneButton[] Maps { get { return Object.FindObjectsOfType<SceneButton>(); } }
    static InfoWindowsCtrl[] Dialogs { get { return Object.FindObjectsOfType<InfoWindowsCtrl>(); } }
    static string Info { get { return Object.FindObjectOfType<SceneSelect>().info.text; } }
    static MapViewInfo View { get { return Object.FindObjectOfType<MapViewInfo>(); } }
    static int Shops { get { return WidgetManager.Instance.nowStackSize; } }

    [Fact]
    public void ListsEveryMapWithTheUsersMapCurrent()
    {
        Game.Start("LevelSelect");
        Assert.Equal(Main.Sington().GetKeysBySchema("SceneData"), Maps.Select(m => m.data.Key));
        foreach (SceneButton m in Maps)
        {
            bool locked = !m.data.isunlcok, now = m.data.Key == Main.Sington().GetUserData().nowScene;
            Assert.Equal(m.data.sceneShowName.ToUpper(), m.sceneName.text);
            Assert.Equal(m.data.money + m.data.usd, m.needCoin.text + m.needMoney.text);
            Assert.Equal(locked ? 0.5f : 1f, m.view.color.r);
            Assert.True(m.lockImage.gameObject.activeSelf == locked && m.buyButton.activeSelf == locked && m.buyButton2.activeSelf == locked);
            Assert.Equal(now, m.outLine.gameObject.activeSelf);
            Assert.Equal(now ? GameObject.Find("BuyPosition2").transform.position : new Vector3(0, -100000, 0), m.buyButton2.transform.position);
        }
        Assert.Equal(Maps[0].data.info, Info);
        Assert.Equal(Maps[0].sceneName.text, View.mapName.text);
        Assert.False(View.lockObj.activeSelf);
    }

    [Fact]
    public void ClickingChoosesAMapAndTheChosenUnlockedOneLoadsTheGarage()
    {
        Game.Start("LevelSelect");
        Game.Do("OnClick:2", "OnClick:2");
        SceneButton harbor = Maps[1];
        Assert.Equal(harbor.data.Key, Main.Sington().GetUserData().nowScene);
        Assert.True(harbor.outLine.gameObject.activeSelf && !Maps[0].outLine.gameObject.activeSelf);
        Assert.Equal(harbor.data.info, Info);
        Assert.True(View.lockObj.activeSelf);
        Assert.Equal(Show, Game.Tween("LockMapButton"));
        Assert.Equal(GameObject.Find("BuyPosition1").transform.position, harbor.buyButton.transform.position);
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        Game.OutOfReach("OnNext");
        Vector3 at = harbor.transform.localPosition;
        GameObject.Find("Sake").GetComponent<Button>().onClick.Invoke();
        Host.Step();
        Assert.True(harbor.transform.localPosition.x > at.x);
        Game.Do("OnClick:1");
        Assert.Equal(Hide, Game.Tween("LockMapButton"));
        Game.Do("OnClick:1");
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void BackGoesToCoverAndNextToTheGarage()
    {
        Game.Start("LevelSelect");
        Game.Do("OnBack");
        Assert.Equal("Cover", Application.loadedLevelName);
        Game.Do("OnHelp", "OnPlay", "OnNext");
        Assert.Equal("Garage", Application.loadedLevelName);
        Game.Start();
        Game.Do("OnFreeMode", "BuyFreeMode", "OnFreeMode", "OnBack", "OnHelp", "OnPlay", "OnNext", "Play");
        Assert.Equal(UITween.TweenState.Show, Game.Tween("LevelAndScenePanel"));
    }

    [Fact]
    public void BuyingAMapTakesItsCoinsOrOffersTheShop()
    {
        Game.Start("LevelSelect");
        Game.Do("OnClick:2", "OnBuy");
        Assert.Equal("Do you wanna unlock this MAP?", Dialogs.Single().info.text);
        int money = Game.Money;
        Game.Do("OnYes");
        SceneButton harbor = Maps[1];
        Assert.True(harbor.data.isunlcok);
        Assert.Equal(money - harbor.data.money, Game.Money);
        Assert.Equal(new[] { "Water_OceanLoop", "Buy" }, MasterAudio.soundHistory);
        Assert.False(harbor.lockImage.gameObject.activeSelf || harbor.buyButton.activeSelf || View.lockObj.activeSelf);
        Assert.Equal(Hide, Game.Tween("LockMapButton"));
        Assert.Empty(Dialogs);
        Game.Money = 0;
        Game.Do("OnClick:3", "OnBuy", "OnYes");
        Assert.StartsWith("Not enough coins!", Dialogs.Single().info.text);
        Assert.False(Maps[2].data.isunlcok);
        Game.Do("OnYes");
        Assert.Equal(1, Shops);
    }

    [Fact]
    public void RealMoneyUnlocksAMapOnlyWhenPaid()
    {
        Game.Start("LevelSelect");
        Game.Do("OnClick:2", "OnBuyByRealMoney");
        Assert.False(Maps[1].data.isunlcok);
        ZallalinSDK.testPaid = true;
        int money = Game.Money;
        Game.Do("OnBuyByRealMoney");
        Assert.True(Maps[1].data.isunlcok);
        Assert.Equal(money, Game.Money);
    }

    [Fact]
    public void ANewDialogReplacesTheOldUnderFWindowWithItsLook()
    {
        Game.Start("LevelSelect");
        Game.Do("OnClick:2", "WhyNoAd");
        InfoWindowsCtrl d = Dialogs.Single();
        Assert.Equal(InfoWindowsCtrl.notAdCheckInternet, d.info.text);
        Assert.True(d.NOADBG.activeSelf && !d.BG.activeSelf);
        Maps[1].OnBuy();
        Game.Do("wait:1");
        d = Dialogs.Single();
        Assert.Equal("FWindow", d.transform.parent.name);
        Assert.True(d.BG.activeSelf && !d.NOADBG.activeSelf);
        Game.Do("OnNo");
        Assert.Empty(Dialogs);
        Assert.False(Maps[1].data.isunlcok);
    }

    [Fact]
    public void DialogButtonsSendTheirMessagesToTheTarget()
    {
        Game.Start("LevelSelect");
        GameObject harbor = Maps[1].gameObject;
        Game.Money = 0;
        InfoWindowsCtrl.AddInfo(harbor, "?", "BuyYes", false, "GoShop");
        Game.Do("OnNo");
        Assert.Equal(1, Shops);
        System.Action ask = () => InfoWindowsCtrl.AddWatchADInfo(harbor, "?", "500", "BuyYes", "OnRewardAdCompleted", "GoShop");
        ask();
        Assert.Equal("500", Dialogs.Single().itembuyText.text);
        Game.Do("Close");
        Assert.Equal(2, Shops);
        ask();
        Game.Do("OnWatchAd");
        InfoWindowsCtrl d = Dialogs.Single();
        Assert.StartsWith("No Ad Available", d.info.text);
        Assert.True(d.NOADBG.activeSelf && !d.BG.activeSelf);
        Assert.Equal(3, Shops);
        Assert.False(Maps[1].data.isunlcok);
        ZallalinSDK.testAdReady = true;
        ask();
        Game.Do("OnWatchAd");
        Assert.True(Maps[1].data.isunlcok);
        Assert.Empty(Dialogs);
    }
}
