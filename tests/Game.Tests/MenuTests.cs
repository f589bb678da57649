// Tests of the cover menu, help, coins, mode info and music: free mode lock, settings, pro mode, stars
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DarkTonic.MasterAudio;
using eeGames.Widget;
using Xunit;
using static UITween.TweenState;

public class MenuTests
{
    static Cover C { get { return Object.FindObjectOfType<Cover>(); } }
    static ModeInfo M { get { return ModeInfo.GetSington(); } }
    static GameDataEditor.GDEUserDataData User { get { return Main.Sington().GetUserData(); } }

    static IEnumerable<string> Printed(string kind, params string[] args)
    {
        List<string> lines = new List<string>();
        Host.output = lines.Add;
        Game.Do(args);
        Host.output = null;
        return lines.Where(l => l.StartsWith(kind + ": "));
    }

    [Fact]
    public void CoverShowsTheLockAndTheCoinProgress()
    {
        Game.Start();
        Assert.Equal(Show, Game.Tween("Cover"));
        Assert.True(C.LockFreemodeImage.activeSelf && !C.nomalFreemodeImage.activeSelf);
        Assert.Equal(Game.Money + "/" + C.coinPrice, C.coinInfo.text);
        Assert.True(C.coinUnlockButton.activeSelf && !C.watchAdButton.activeSelf);
        Game.Money = C.coinPrice / 2;
        Host.Step();
        Assert.Equal(Game.Money + "/" + C.coinPrice, C.coinInfo.text);
        Assert.Equal(0.5f, C.coinInfoFill.fillAmount, 3);
        Assert.True(C.watchAdButton.activeSelf && !C.coinUnlockButton.activeSelf);
    }

    [Fact]
    public void SettingTogglesAndCloses()
    {
        Game.Start();
        Game.Do("OnSetting");
        Assert.Equal(Show, Game.Tween("Setting"));
        Game.Do("OnSetting");
        Assert.Equal(Hide, Game.Tween("Setting"));
        Game.Do("OnSetting", "OnCloseSetting");
        Assert.Equal(Hide, Game.Tween("Setting"));
        Game.Do("OnSetting");
        Assert.Equal(Show, Game.Tween("Setting"));
    }

    [Fact]
    public void ProModeStartsAtLevelOneOnceThenGoesToTheGarage()
    {
        Game.Start();
        User.nowlevel = 3;
        PlayerPrefs.SetInt(M.IsFreeMode, 1);
        Assert.Equal(new[] { "scene: Loading", "scene: ingame" }, Printed("scene", "OnProMode"));
        Assert.Equal(1, User.nowlevel);
        Assert.Equal(0, PlayerPrefs.GetInt(M.IsFreeMode));
        Host.LoadScene("Cover");
        Game.Do("wait:1");
        Assert.Equal(new[] { "scene: Loading", "scene: Garage" }, Printed("scene", "OnProMode"));
        Game.Start();
        Game.Do("OnHelp", "OnPlay", "OnNext", "Play", "OnStartLevel", "wait:6", "hold:Vertical=1:4", "wait:4", "OnNextLevel", "OnBack", "OnProMode");
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Equal(2, User.nowlevel);
    }

    [Fact]
    public void LockedFreeModeSellsForEnoughCoinsOnly()
    {
        Game.Start();
        Game.Money = C.coinPrice - 1;
        Game.Do("OnFreeMode", "WatchAd", "OnRealMoneyBuy");
        C.BuyFreeMode();
        Assert.Equal(Show, Game.Tween("FreeModePanel"));
        Assert.False(M.UnlockFreeMode());
        Assert.Equal(C.coinPrice - 1, Game.Money);
        Game.Money = C.coinPrice;
        Game.Do("wait:0.1", "BuyFreeMode");
        Assert.True(M.UnlockFreeMode());
        Assert.Equal(0, Game.Money);
        Assert.Equal(new[] { "Buy" }, MasterAudio.soundHistory);
        Assert.Equal(Hide, Game.Tween("FreeModePanel"));
        Assert.True(C.nomalFreemodeImage.activeSelf && !C.LockFreemodeImage.activeSelf);
        Assert.Equal(Show, Game.Tween("FreeModeUnlockTip"));
        Assert.True(Object.FindObjectOfType<FreeModeLockInfo>().tip.activeSelf);
    }

    [Theory]
    [InlineData("OnRealMoneyBuy", "UnlockFreeModeby dollars")]
    [InlineData("WatchAd", "UnlockFreeModeby watchad")]
    public void PaymentOrAFinishedAdUnlocksFreeMode(string button, string analytics)
    {
        Game.Start();
        ZallalinSDK.testPaid = ZallalinSDK.testAdReady = true;
        Game.Money = 0;
        Game.Do("OnFreeMode", button);
        Assert.True(M.UnlockFreeMode());
        Assert.Equal(Hide, Game.Tween("FreeModePanel"));
        Assert.StartsWith(analytics + " / Cover", GoogleAnalyticsV4.getInstance().events.Single());
    }

    [Fact]
    public void UnlockedFreeModeTipsUntilEnteredAndOpensTheGarage()
    {
        Game.Start();
        Game.Do("OnFreeMode", "BuyFreeMode", "OnHelp", "OnBack");
        Assert.Equal(Show, Game.Tween("FreeModeUnlockTip"));
        Assert.Equal(new[] { "scene: Loading", "scene: Garage" }, Printed("scene", "OnFreeMode"));
        Assert.Equal(1, PlayerPrefs.GetInt(M.IsFreeMode));
        Assert.True(M.HasEnterFreeMode());
        Host.LoadScene("Cover");
        Host.Step();
        Assert.Equal(Hide, Game.Tween("FreeModeUnlockTip"));
    }

    [Fact]
    public void HelpGoesBackToCoverOrOnToTheMapSelect()
    {
        Game.Start();
        Game.Do("OnHelp");
        Assert.Equal(Show, Game.Tween("Help"));
        Game.Do("OnBack");
        Assert.Equal("Cover", Application.loadedLevelName);
        Game.Do("OnHelp", "OnPlay");
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        Game.Start();
        Game.Press("OnHelp");
        Game.Press("OnProMode");
        Game.Do("wait:3");
        Assert.Equal("ingame", Application.loadedLevelName);
    }

    [Fact]
    public void CoinsCountToTheNewMoneyAndOpenTheShop()
    {
        Game.Start();
        UnityEngine.UI.Text text = Object.FindObjectOfType<Coins>().text;
        Assert.Equal("2000", text.text);
        Game.Money = 100;
        for (int i = 0; i < 30 && text.text == "2000"; i++)
        {
            Host.Step();
        }
        Assert.InRange(int.Parse(text.text), 101, 1999);
        Game.Do("wait:1");
        Assert.Equal("100", text.text);
        Game.Do("OnShop");
        Assert.Equal(1, WidgetManager.Instance.nowStackSize);
    }

    [Fact]
    public void ModeInfoSetsFlagsOnceKeepsTheCarAndWeighsStars()
    {
        Game.Start();
        Assert.Equal(0, PlayerPrefs.GetInt(M.FreeModeIsUnLock, -1) + PlayerPrefs.GetInt(M.IsFreeMode, -1) + PlayerPrefs.GetInt(M.HaveEnteredFreeMode, -1));
        PlayerPrefs.SetInt(M.FreeModeIsUnLock, 1);
        M.GameStartSet();
        Assert.True(M.UnlockFreeMode());
        M.StoreCarPosition(new Vector3(1, 2, 3), new Vector3(0, 90, 0));
        Assert.Equal(new Vector3(1, 2, 3), M.oldCarPosition());
        Assert.Equal(new Vector3(0, 90, 0), M.oldCarAngle());
        GameDataEditor.GDEDataManager.SetInt("User", "FreeModeUnockStarNumber", 10);
        User.nowStars = 9;
        Assert.False(M.ShowCanPlayFreeMode() || M.CanAutoMaticUnlockFreeMode());
        User.nowStars = 10;
        Assert.True(M.ShowCanPlayFreeMode() && !M.CanAutoMaticUnlockFreeMode());
        User.nowStars = GameConfiguration.NeedUnlockStar;
        PlayerPrefs.SetInt(M.HaveEnteredFreeMode, 1);
        Assert.True(!M.ShowCanPlayFreeMode() && M.CanAutoMaticUnlockFreeMode());
    }

    [Fact]
    public void LockInfoShowsStarsWhileLockedAndTheTipOnceUnlocked()
    {
        Game.Start();
        User.nowStars = GameConfiguration.NeedUnlockStar / 2;
        Host.LoadScene("Cover");
        Host.Step();
        FreeModeLockInfo info = Object.FindObjectOfType<FreeModeLockInfo>();
        string now = "" + User.nowStars, need = "" + GameConfiguration.NeedUnlockStar;
        Assert.False(info.tip.activeSelf);
        Assert.Equal(need + now + now + "/" + need, info.destStarNumber[0].text + info.nowStarNumber[0].text + info.nowAndDestStarNumber[0].text);
        Assert.Equal(0.5f, info.starInfoFill[0].fillAmount, 3);
        PlayerPrefs.SetInt(M.FreeModeIsUnLock, 1);
        Host.LoadScene("Cover");
        Host.Step();
        info = Object.FindObjectOfType<FreeModeLockInfo>();
        Assert.True(info.tip.activeSelf && !info.freeModeObj[0].activeSelf);
    }

    [Fact]
    public void MusicStartsUnlessItPlaysAndTheSeaSoundFollowsItsScene()
    {
        Game.Start();
        Assert.Equal("Cover", MasterAudio.OnlyPlaylistController.PlaylistName);
        Assert.DoesNotContain("playlist: Cover", Printed("playlist", "OnHelp", "OnBack"));
        Game.Start("Garage");
        Host.LoadScene("Cover");
        Assert.Contains("playlist: Cover", Printed("playlist", "wait:1"));
        Game.Start("LevelSelect");
        Assert.Contains("Water_OceanLoop", MasterAudio.soundsPlaying);
        Game.Do("OnBack");
        Assert.DoesNotContain("Water_OceanLoop", MasterAudio.soundsPlaying);
    }
}
