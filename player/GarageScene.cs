// Host part (player): the Garage scene and the ShowBus/<car> prefabs, wired as their Unity files would be
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

static class GarageScene
{
    static Image[] Bars(Transform parent, params string[] names)
    {
        Image[] bars = new Image[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            bars[i] = Build.Image(names[i], parent);
        }
        return bars;
    }

    static ThreeStateButton Tab(string name, Transform parent)
    {
        ThreeStateButton tab = Build.Add<ThreeStateButton>(name, parent);
        tab.gameObject.AddComponent<Image>();
        tab._button = tab.gameObject.AddComponent<Button>();
        tab.normal = Build.Image("Normal", tab.transform).gameObject;
        tab.choosed = Build.Image("Choosed", tab.transform).gameObject;
        return tab;
    }

    static EnhancedScroller Scroller(string name, Transform parent)
    {
        EnhancedScroller scroller = Build.Add<EnhancedScroller>(name, parent);
        scroller.Loop = true;
        return scroller;
    }

    static ItemListCtrl ItemList(string name, Transform parent, ItemBuyButton.ItemType type, NewUnlockItem unlock)
    {
        ItemListCtrl list = Build.Add<ItemListCtrl>(name, parent);
        list.type = type;
        for (int i = 0; i < 6; i++)
        {
            ItemBuyButton item = Build.Add<ItemBuyButton>("OnClick", list.transform);
            item.button = item.gameObject.AddComponent<Image>();
            item.gameObject.AddComponent<Button>().onClick.AddListener(delegate { item.OnClick(); });
            item.type = type;
            item.datalist = list;
            item.buyUnlcokButton = unlock;
            item.SelectImage = Build.Image("Select", item.transform);
            item.paintColor = Build.Image("PaintColor", item.transform);
            item.carlock = Build.Image("Lock", item.transform);
            item.needmoney = Build.Text("NeedMoney", item.carlock.transform);
            list.buttons.Add(item);
        }
        return list;
    }

    static WatchAdToUnlockItem WatchAd(Transform parent, GameObject target, string function)
    {
        WatchAdToUnlockItem ad = Build.Add<WatchAdToUnlockItem>("OnWatchAdToUnlock", parent);
        ad.gameObject.AddComponent<Image>();
        ad.gameObject.AddComponent<Button>().onClick.AddListener(ad.OnWatchAdToUnlock);
        ad.target = target;
        ad.function = function;
        return ad;
    }

    // the paint or wheel tab: its item buttons, its scroller and the list control that fills it
    static T ItemBanner<T>(string kind, Transform canvas, ItemBuyButton.ItemType type, NewUnlockItem unlock, CarItemsView cell) where T : CarItemControl
    {
        Transform banner = Build.Tween(kind + "Banner", canvas).transform;
        ItemList(kind + "List", banner, type, unlock);
        T control = Build.Add<T>(kind + "ItemControl", banner);
        control.scroller = Scroller(kind.ToLower() + "Scroller", banner);
        control.cellPrefab = cell;
        return control;
    }

    public static void Garage()
    {
        Transform canvas = Build.Canvas().transform;
        global::Garage g = Build.Add<global::Garage>("Garage");
        g.busSpace = Build.Go("BusSpace").transform;
        g.ccamera = Build.Add<Camera>("GarageCamera").transform;
        g.ccamera.tag = "MainCamera";
        g.garageLightMaterial = new Material();
        Build.Add<BGMStayCtrl>("BGM", canvas).MusicName = "Garage";

        Transform templates = Build.Go("Templates", canvas, false).transform;
        BuyCarItemView carCell = Build.Add<BuyCarItemView>("CarCell", templates);
        carCell.icon = Build.Image("Icon", carCell.transform);
        carCell.lockImage = Build.Image("Lock", carCell.transform).gameObject;
        carCell.newFlag = Build.Image("New", carCell.transform).gameObject;
        CarItemsView itemCell = Build.Add<CarItemsView>("ItemCell", templates);
        Build.Button("OnClick", itemCell.transform, itemCell.OnClick);
        itemCell.icon = Build.Image("Icon", itemCell.transform);
        itemCell.lockImage = Build.Image("Lock", itemCell.transform).gameObject;
        itemCell.price = Build.Text("Price", itemCell.lockImage.transform);
        itemCell.selected = Build.Image("Selected", itemCell.transform).gameObject;

        Transform top = Build.Add<TopBarW>("TopBar", canvas).transform;
        Build.Button("OnDailyClick", top, top.GetComponent<TopBarW>().OnDailyClick);
        Build.Button("OnBack", top, top.GetComponent<TopBarW>().OnBack);
        Coins coins = Build.Add<Coins>("Coins", top);
        coins.text = Build.Text("CoinText", coins.transform);
        Build.Button("OnShop", coins.transform, coins.OnShop);

        g.buyCarButton = Tab("BuyCarClick", canvas);
        g.upgredeButton = Tab("UpgradeClick", canvas);
        g.paintButton = Tab("PaintClick", canvas);
        g.wheelButton = Tab("WheelClick", canvas);
        g.ShuLine = Build.Image("ShuLine", canvas);
        // the lock panel slides in over the play button: while a car is locked, Play is out of reach
        g.playButton = Build.Button("Play", Build.Away("CarLock", canvas).transform, g.Play).gameObject;

        Transform oil = Build.Tween("OilPanel", canvas).transform;
        Image[] bars = Bars(oil, "SpeedLevel", "SpeedMaxLevel", "HandlLevel", "HandlMaxLevel");
        g.speedLevel = bars[0];
        g.speedMaxLevel = bars[1];
        g.handlLevel = bars[2];
        g.handlMaxLevel = bars[3];

        Transform buyCar = Build.Tween("BuyCarBanner", canvas).transform;
        g.buyCarScroller = Scroller("buyCarScroller", buyCar);
        g.CarControl = Build.Add<BuyCarControl>("BuyCarControl", buyCar);
        g.CarControl.scroller = g.buyCarScroller;
        g.CarControl.cellPrefab = carCell;
        Transform carLock = Build.Tween("CarLock", canvas).transform;
        g.cashBuyCarButton = Build.Button("BuyCar", carLock, g.BuyCar);
        g.carNeedMoney = Build.Text("CarNeedMoney", g.cashBuyCarButton.transform);
        g.realMoneyBuyCarButton = Build.Button("OnRealMoneyBuy", carLock, g.OnRealMoneyBuy);
        g.CarNeedRealMoneyText = Build.Text("CarNeedRealMoney", g.realMoneyBuyCarButton.transform);
        g.claimCarButton = Build.Button("OnGiftCarClaim", carLock, g.OnGiftCarClaim);
        g.watchAdToUnlockCar = WatchAd(carLock, g.gameObject, "BuyCarWithAD").GetComponent<Image>();
        Build.Tween("OnlyMoney", carLock);
        Build.Tween("HelpfulPanel", canvas);

        Transform upgrade = Build.Tween("UpgardeBanner", canvas).transform;
        bars = Bars(upgrade, "SpeedLevel2", "SpeedMaxLevel2", "HandlLevel2", "HandlMaxLevel2", "NowLevel", "MaxLevel");
        g.speedLevel2 = bars[0];
        g.speedMaxLevel2 = bars[1];
        g.handlLevel2 = bars[2];
        g.handlMaxLevel2 = bars[3];
        g.NowLevel = bars[4];
        g.MaxLevel = bars[5];
        // at the top level the upgrade buttons give way
        Transform upgradeButtons = Build.Away("UpgradeButton", upgrade).transform;
        g.upDateNeedMoney = Build.Text("UpDateNeedMoney", Build.Button("OnClickUpdate", upgradeButtons, g.OnClickUpdate).transform);
        g.fullDateNeedMoney = Build.Text("FullDateNeedMoney", Build.Button("OnFullUpdate", upgradeButtons, g.OnFullUpdate).transform);
        Build.Tween("UIUpdate", upgrade);

        Transform unlockPanel = Build.Tween("WatchAdToUnlockItem", canvas).transform;
        NewUnlockItem unlock = Build.Add<NewUnlockItem>("NewUnlockItem", unlockPanel);
        unlock.price = Build.Text("Price", Build.Button("OnBuy", unlock.transform, unlock.OnBuy).transform);
        WatchAd(unlock.transform, unlock.gameObject, "OnWatched");

        g.paintItemControl = ItemBanner<PaintItemControl>("Paint", canvas, ItemBuyButton.ItemType.paint, unlock, itemCell);
        g.paintScroller = g.paintItemControl.scroller;
        g.wheelControl = ItemBanner<WheelItemControl>("Wheel", canvas, ItemBuyButton.ItemType.wheel, unlock, itemCell);
        g.wheelScroller = g.wheelControl.scroller;

        Transform daily = Build.Tween("DailyBonus", canvas).transform;
        Build.Button("OnClaim", daily, daily.gameObject.AddComponent<DailyBonusControl>().OnClaim);

        TipManage tips = Build.Add<TipManage>("TipManage", canvas);
        Transform tip = Build.Tween("Tip", tips.transform).transform;
        tips.tipText = Build.Text("TipText", tip);
        tips.hand = Build.Image("Hand", tip).transform;
        Build.Button("OnTipClick", tip, tips.OnTipClick);

        Transform levelPanel = Build.Tween("LevelAndScenePanel", canvas).transform;
        LevelAndScenePanelControl level = levelPanel.gameObject.AddComponent<LevelAndScenePanelControl>();
        levelPanel.gameObject.AddComponent<ScreenCover>();
        level.levelText = Build.Text("LevelText", levelPanel);
        level.sceneText = Build.Text("SceneText", levelPanel);
        Build.Button("OnStartLevel", levelPanel, level.OnStartLevel);
        Build.Button("OnClose", levelPanel, level.OnClose);
    }

    public static GameObject ShowBus(string name)
    {
        CarAnims car = Build.Add<CarAnims>(name);
        car.body = Build.Go("Body", car.transform).transform;
        car.carEyes = Build.Add<CarEyes>("Eyes", car.body);
        car.boostEffect = Build.Go("Boost", car.transform, false);
        car.gameObject.AddComponent<ShowCarCameraInfo>().targetPosition = new Vector3(0, 2.5f, -8);
        return car.gameObject;
    }
}
