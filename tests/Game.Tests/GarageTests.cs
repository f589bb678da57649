// Tests of the garage: cars, buying, upgrades, paint, wheels, play, daily bonus
using System.Linq;
using UnityEngine;
using DarkTonic.MasterAudio;
using eeGames.Widget;
using Xunit;

public class GarageTests
{
    static Garage G { get { return Garage.single; } }

    static bool Dialog { get { return Object.FindObjectOfType<InfoWindowsCtrl>() != null; } }

    static Garage Open()
    {
        Game.Start("Garage");
        return G;
    }

    [Fact]
    public void OpensWithEveryCarAndTheUsersCar()
    {
        Garage g = Open();
        Assert.Equal(Main.Sington().GetKeysBySchema("Car").Count, g.carShows.Count);
        Assert.Equal(Main.Sington().GetUserData().nowcar, g.GetNowCar().Key);
        Assert.Single(g.carShows, c => c.activeSelf);
        Assert.True(g.carShows[g.nowCar].activeSelf);
        Assert.True(g.buyCarButton.choosed.activeSelf);
        Assert.False(g.paintButton.choosed.activeSelf);
        Assert.Equal(g.GetNowCar().speed / 90f, g.speedLevel.fillAmount, 3);
        Assert.Equal((g.GetNowCar().handl + 5 * g.GetNowCar().handlAdd) / 60f, g.handlMaxLevel.fillAmount, 3);
        Assert.Equal("" + g.GetNowCar().money, g.carNeedMoney.text);
        Assert.Equal("" + g.GetNowCar().upDateMoney, g.upDateNeedMoney.text);
    }

    [Fact]
    public void DraggingToALockedCarShowsItAndItsButtons()
    {
        Garage g = Open();
        g.buyCarScroller.EndDragAt(1);
        Host.Step();
        Host.Step();
        Assert.True(g.carShows[1].activeSelf && !g.carShows[0].activeSelf);
        Assert.True(g.carShows[1].GetComponent<CarAnims>().carEyes.transform.localScale.y < 1f);
        Assert.NotEqual(Vector3.one, g.carShows[1].GetComponent<CarAnims>().body.localScale);
        Assert.Contains("SOSO2", MasterAudio.soundHistory);
        Game.Do("wait:1");
        Assert.Equal(UITween.TweenState.Target, Game.Tween("CarLock"));
        Assert.True(g.cashBuyCarButton.gameObject.activeSelf && g.realMoneyBuyCarButton.gameObject.activeSelf);
        Assert.False(g.watchAdToUnlockCar.gameObject.activeSelf);
        Game.Do("drag:buyCarScroller=2");
        Assert.Equal("ad", g.GetNowCar().buycarneedrealmoney);
        Assert.True(g.watchAdToUnlockCar.gameObject.activeSelf);
        Assert.False(g.cashBuyCarButton.gameObject.activeSelf);
        Game.Do("OnWatchAdToUnlock");
        Assert.True(Dialog);
        Assert.False(g.GetNowCar().isunlcok);
        Game.Do("Close", "drag:buyCarScroller=3");
        Assert.Equal("Remove Ads", g.GetNowCar().buycarneedrealmoney);
        Assert.True(g.claimCarButton.gameObject.activeSelf);
        Assert.False(g.watchAdToUnlockCar.gameObject.activeSelf || g.cashBuyCarButton.gameObject.activeSelf || g.realMoneyBuyCarButton.gameObject.activeSelf);
    }

    [Fact]
    public void BuyCarWithCoins()
    {
        Garage g = Open();
        Game.Do("drag:buyCarScroller=1", "OnRealMoneyBuy");
        Assert.False(g.GetNowCar().isunlcok);
        int money = Game.Money;
        MasterAudio.soundHistory.Clear();
        Game.Do("BuyCar");
        Assert.True(g.GetNowCar().isunlcok);
        Assert.Equal(money - g.GetNowCar().money, Game.Money);
        Assert.Equal(new[] { "Buy", "UnlockCar_2" }, MasterAudio.soundHistory.Where(s => s != "SOSO2"));
        Assert.Equal(UITween.TweenState.Hide, Game.Tween("CarLock"));
    }

    [Fact]
    public void BuyCarWithoutCoinsOffersTheShop()
    {
        Garage g = Open();
        Game.Money = 0;
        Game.Do("drag:buyCarScroller=1", "BuyCar");
        Assert.False(g.GetNowCar().isunlcok);
        Assert.True(Dialog);
        Assert.Empty(GoogleAnalyticsV4.getInstance().events);
        Game.Do("OnYes");
        Assert.Equal(1, WidgetManager.Instance.nowStackSize);
    }

    [Fact]
    public void UpgradeRaisesTheLevelUntilTheCoinsRunOut()
    {
        Garage g = Open();
        Game.Do("UpgradeClick");
        Assert.True(g.upgredeButton.choosed.activeSelf);
        float bar = g.speedLevel2.fillAmount;
        int money = Game.Money;
        Game.Do("OnClickUpdate");
        Assert.Equal(1, g.GetNowCar().nowLevel);
        Assert.Equal(money - g.GetNowCar().upDateMoney, Game.Money);
        Assert.True(g.speedLevel2.fillAmount > bar);
        Assert.Contains("upgrade", MasterAudio.soundHistory);
        Game.Do("OnClickUpdate", "OnClickUpdate", "OnClickUpdate");
        Assert.Equal(UITween.TweenState.Hide, Game.Tween("UpgradeButton"));
        Game.Money = 0;
        Game.Do("OnClickUpdate");
        Assert.Equal(4, g.GetNowCar().nowLevel);
        Assert.True(Dialog);
        Game.Money = money;
        Game.Do("OnNo", "OnClickUpdate");
        Assert.Equal(5, g.GetNowCar().nowLevel);
        Assert.Equal(UITween.TweenState.Show, Game.Tween("UpgradeButton"));
        Assert.Equal(UITween.TweenState.Show, Game.Tween("UIUpdate"));
        Game.OutOfReach("OnClickUpdate");
    }

    [Fact]
    public void PaintAndWheelTryOnFallsBackToTheLastUnlocked()
    {
        Garage g = Open();
        Game.Do("PaintClick");
        Assert.True(g.paintButton.choosed.activeSelf);
        Assert.Equal(g.GetNowCar().paint_list.Count, g.paintScroller.activeCellViews.Select(c => c.dataIndex).Distinct().Count());
        Game.Do("drag:paintScroller=1");
        Assert.Contains("Paint", MasterAudio.soundHistory);
        Assert.Equal(g.GetNowCar().paint_list[1].Key, g.GetNowCar().nowpaint.Key);
        Assert.Equal(g.GetNowCar().paint_list[0].Key, g.GetNowCar().temppaint.Key);
        Game.Do("WheelClick");
        Game.Do("drag:wheelScroller=2");
        Assert.Contains("WheelUpdate", MasterAudio.soundHistory);
        Assert.Equal(g.GetNowCar().wheel_list[2].Key, g.GetNowCar().nowwheel.Key);
        ((CarItemsView)g.wheelScroller.activeCellViews.First(c => c.dataIndex == 0)).OnClick();
        Assert.Equal(g.GetNowCar().wheel_list[0].Key, g.GetNowCar().nowwheel.Key);
        Game.Do("drag:wheelScroller=1", "Play");
        Assert.Equal(g.GetNowCar().paint_list[0].Key, g.GetNowCar().nowpaint.Key);
        Assert.Equal(g.GetNowCar().wheel_list[0].Key, g.GetNowCar().nowwheel.Key);
    }

    [Fact]
    public void ItemBuyButtonsApplyOrSellTheirItem()
    {
        Garage g = Open();
        Game.Do("PaintClick", "OnClick:2");
        Assert.Equal(UITween.TweenState.Show, Game.Tween("WatchAdToUnlockItem"));
        Assert.Equal(g.GetNowCar().paint_list[0].Key, g.GetNowCar().nowpaint.Key);
        int money = Game.Money;
        MasterAudio.soundHistory.Clear();
        Game.Do("OnBuy");
        GameDataEditor.GDEItemData paint = g.GetNowCar().paint_list[1];
        Assert.True(paint.isunlcok);
        Assert.Equal(money - paint.money, Game.Money);
        Assert.Equal(paint.Key, g.GetNowCar().nowpaint.Key);
        Assert.Equal(paint.Key, g.GetNowCar().temppaint.Key);
        Assert.Contains("Buy", MasterAudio.soundHistory);
        Assert.Equal(UITween.TweenState.Hide, Game.Tween("WatchAdToUnlockItem"));
        Game.Do("OnClick:1");
        Assert.Equal(g.GetNowCar().paint_list[0].Key, g.GetNowCar().nowpaint.Key);
        Game.Money = 0;
        Game.Do("OnClick:3", "OnBuy");
        Assert.False(g.GetNowCar().paint_list[2].isunlcok);
        Assert.True(Dialog);
        Game.Do("OnYes");
        Assert.Equal(1, WidgetManager.Instance.nowStackSize);
    }

    [Fact]
    public void PlayInProModeShowsTheLevelPanel()
    {
        Garage g = Open();
        Game.Do("drag:buyCarScroller=1");
        Game.OutOfReach("Play");
        Game.Do("BuyCar", "Play");
        Assert.Equal(g.GetNowCar().Key, Main.Sington().GetUserData().nowcar);
        Assert.Equal(UITween.TweenState.Show, Game.Tween("LevelAndScenePanel"));
        Assert.Equal("LEVEL " + Main.Sington().GetUserData().nowlevel, LevelAndScenePanelControl.instance.levelText.text);
        Game.OutOfReach("drag:buyCarScroller=0");
        Game.Do("OnStartLevel");
        Assert.Equal("ingame", Application.loadedLevelName);
    }

    [Fact]
    public void PlayInFreeModeLoadsIngame()
    {
        Open();
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
        Game.Do("Play");
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.Equal("car1", Main.Sington().GetUserData().nowcar);
    }

    [Fact]
    public void DailyBonusOpensOnTheFirstEntryOfADayOnly()
    {
        Open();
        Assert.Equal(UITween.TweenState.Show, Game.Tween("DailyBonus"));
        int money = Game.Money;
        Game.Do("OnClaim", "OnDailyClick", "OnClaim");
        Assert.Equal(money + 100, Game.Money);
        Assert.Equal(UITween.TweenState.Hide, Game.Tween("DailyBonus"));
        Host.LoadScene("Garage");
        Game.Do("wait:3");
        Assert.Equal(UITween.TweenState.Hide, Game.Tween("DailyBonus"));
        Game.Start();
        Game.Do("OnFreeMode", "BuyFreeMode");
        Game.Press("OnFreeMode");
        Game.Do("wait:1");
        Game.Press("OnBack");
        Game.Do("wait:3", "OnFreeMode");
        Assert.Equal(UITween.TweenState.Show, Game.Tween("DailyBonus"));
    }
}
