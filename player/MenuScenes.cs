// Host part (player): the menu scenes (Cover, Help, LevelSelect, Loading) and the Dialog prefab, wired as their Unity files would be
using UnityEngine;
using UnityEngine.UI;

static class MenuScenes
{
    static UITween TweenOn(GameObject go)
    {
        UITween tween = go.AddComponent<UITween>();
        tween.tweenName = string.Empty;
        return tween;
    }

    static void Coins(Transform parent)
    {
        Coins coins = Build.Add<Coins>("Coins", parent);
        coins.text = Build.Text("CoinText", coins.transform);
        Build.Button("OnShop", coins.transform, coins.OnShop);
    }

    public static void Cover()
    {
        Transform canvas = Build.Canvas().transform;
        Transform cover = Build.Tween("Cover", canvas).transform;
        Transform setting = Build.Tween("Setting", canvas).transform;
        Transform panel = Build.Tween("FreeModePanel", canvas).transform;
        Build.Tween("FreeModeUnlockTip", canvas);
        Cover c = Build.Add<Cover>("CoverCtrl", canvas);
        c.coinPrice = 1500;

        Build.Button("OnProMode", cover, c.OnProMode);
        Build.Button("OnFreeMode", cover, c.OnFreeMode);
        Build.Button("OnSetting", cover, c.OnSetting);
        Build.Button("OnHelp", cover, c.OnHelp);
        c.LockFreemodeImage = Build.Image("LockFreemodeImage", cover).gameObject;
        c.nomalFreemodeImage = Build.Image("nomalFreemodeImage", cover).gameObject;
        Coins(cover);

        FreeModeLockInfo lockInfo = Build.Add<FreeModeLockInfo>("FreeModeLockInfo", cover);
        Transform stars = Build.Go("StarInfo", lockInfo.transform).transform;
        lockInfo.freeModeObj = new GameObject[] { stars.gameObject };
        lockInfo.destStarNumber = new Text[] { Build.Text("DestStarNumber", stars) };
        lockInfo.nowStarNumber = new Text[] { Build.Text("NowStarNumber", stars) };
        lockInfo.nowAndDestStarNumber = new Text[] { Build.Text("NowAndDestStarNumber", stars) };
        lockInfo.starInfoFill = new Image[] { Build.Image("StarInfoFill", stars) };
        lockInfo.tip = Build.Text("Tip", lockInfo.transform, "FREE MODE UNLOCKED").gameObject;

        c.music = Build.Add<Toggle>("Music", setting);
        c.sound = Build.Add<Toggle>("Sound", setting);
        Build.Button("OnCloseSetting", setting, c.OnCloseSetting);

        c.freeModeFriceText = Build.Text("FreeModePrice", panel);
        c.coinInfo = Build.Text("CoinInfo", panel);
        c.coinInfoFill = Build.Image("CoinInfoFill", panel);
        c.coinUnlockButton = Build.Button("BuyFreeMode", panel, c.BuyFreeMode).gameObject;
        c.WatchReward = Build.Add<RewardWatchAdButton>("WatchAd", panel);
        c.WatchReward.gameObject.AddComponent<Button>().onClick.AddListener(c.WatchReward.WatchAd);
        c.watchAdButton = c.WatchReward.gameObject;
        Build.Button("OnRealMoneyBuy", panel, c.OnRealMoneyBuy);
        Build.Button("HideFreePanel", panel, c.HideFreePanel);

        Build.Add<BGMStayCtrl>("BGM", canvas).MusicName = "Cover";
    }

    public static void Help()
    {
        Transform canvas = Build.Canvas().transform;
        Transform help = Build.Tween("Help", canvas).transform;
        HelpCtrl ctrl = Build.Add<HelpCtrl>("HelpCtrl", canvas);
        Build.Button("OnBack", help, ctrl.OnBack);
        Build.Button("OnPlay", help, ctrl.OnPlay);
    }

    public static void LevelSelect()
    {
        Transform canvas = Build.Canvas().transform;
        Transform lockMap = Build.Tween("LockMapButton", canvas).transform;
        Build.Go("BuyPosition1", canvas).transform.position = new Vector3(100, -200, 0);
        Build.Go("BuyPosition2", canvas).transform.position = new Vector3(300, -200, 0);
        MapViewInfo mapView = Build.Add<MapViewInfo>("MapViewInfo", canvas);
        mapView.view = Build.Image("View", mapView.transform);
        mapView.mapName = Build.Text("MapName", mapView.transform);
        mapView.lockObj = Build.Image("MapLock", mapView.transform).gameObject;
        Coins(canvas);
        Build.Add<SceneSoundPlay>("SceneSound", canvas);

        SceneSelect select = Build.Add<SceneSelect>("SceneSelect", canvas);
        select.info = Build.Text("Info", canvas);
        select.sceneCreator = Build.Add<LevelListMaker>("MapList", canvas);
        select.sceneCreator.parent = select.sceneCreator.transform;

        GameObject template = Build.Go("OnClick", select.sceneCreator.transform, false);
        select.sceneCreator.template = template;
        SceneButton map = template.AddComponent<SceneButton>();
        template.AddComponent<UnlockAnimate>();
        template.AddComponent<Button>().onClick.AddListener(map.OnClick);
        map.view = Build.Image("View", template.transform);
        map.outLine = Build.Image("OutLine", template.transform);
        map.lockImage = Build.Image("Lock", template.transform);
        map.sceneName = Build.Text("SceneName", template.transform);
        map.buyButton = Build.Button("OnBuy", template.transform, map.OnBuy).gameObject;
        map.needCoin = Build.Text("NeedCoin", map.buyButton.transform);
        map.buyButton2 = Build.Button("OnBuyByRealMoney", template.transform, map.OnBuyByRealMoney).gameObject;
        map.needMoney = Build.Text("NeedMoney", map.buyButton2.transform);
        Build.Button("WhyNoAd", map.buyButton2.transform, map.WhyNoAd);

        Build.Button("Sake", lockMap, select.Sake);
        Build.Button("OnBack", canvas, select.OnBack);
        // a locked map's lock button stands where Next would
        Build.Button("OnNext", Build.Away("LockMapButton", canvas).transform, select.OnNext);
    }

    public static void Loading()
    {
        Transform canvas = Build.Canvas().transform;
        Build.Text("LoadingText", canvas, "LOADING...");
        Build.Add<Loading>("Loading", canvas);
    }

    public static GameObject Dialog()
    {
        InfoWindowsCtrl w = Build.Add<InfoWindowsCtrl>("Dialog");
        w.gameObject.AddComponent<ScreenCover>();
        w.messFunction = w.noFunction = w.watchadFunction = w.backcall = string.Empty;
        w.body = Build.Go("Body", w.transform).transform;
        w.bgImage = TweenOn(Build.Image("BGImage", w.body).gameObject);
        w.BG = Build.Image("BG", w.body).gameObject;
        w.NOADBG = Build.Go("NOADBG", w.body, false);
        w.noADImage = Build.Image("NoADImage", w.NOADBG.transform);
        w.close = Build.Button("Close", w.NOADBG.transform, w.Close).gameObject;
        w.info = Build.Text("Info", w.body);
        TweenOn(w.info.gameObject);
        Transform bg = w.BG.transform;
        w.moneyInfo = Build.Text("MoneyInfo", bg);
        w.ok = Build.Button("Close", bg, w.Close).gameObject;
        w.yes = Build.Button("OnYes", bg, w.OnYes).gameObject;
        w.no = Build.Button("OnNo", bg, w.OnNo).gameObject;
        w.closeButton = Build.Button("Close", bg, w.Close).gameObject;
        w.buyOBJ = Build.Button("OnYes", bg, w.OnYes).gameObject;
        w.itembuyText = Build.Text("ItemBuyText", w.buyOBJ.transform);
        w.watchOBJ = Build.Button("OnWatchAd", bg, w.OnWatchAd).gameObject;
        w.buttonimage = w.watchOBJ.GetComponent<Image>();
        w.noad = Resources.Load<Sprite>("noad");
        w.havead = Resources.Load<Sprite>("havead");
        w.haveoil = Resources.Load<Sprite>("haveoil");
        w.noADSprite = Resources.Load<Sprite>("noADSprite");
        foreach (GameObject button in new GameObject[] { w.ok, w.yes, w.no, w.buyOBJ, w.watchOBJ })
        {
            TweenOn(button);
        }
        return w.gameObject;
    }
}
