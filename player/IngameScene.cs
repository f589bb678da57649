// Host part (player): the ingame scene and the Bus/<car>, Level/<level> prefabs, wired as their Unity files would be
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CnControls;

static class IngameScene
{
    static SmoothFollow.FollowData View(string name, Vector3 offset, Vector3 look)
    {
        SmoothFollow.FollowData data = new SmoothFollow.FollowData();
        data.name = name;
        data.offset = offset;
        data.lookOffset = look;
        return data;
    }

    static T Place<T>(string name, Transform parent, Vector3 position) where T : Component
    {
        T c = Build.Add<T>(name, parent);
        c.transform.localPosition = position;
        return c;
    }

    static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    static Text Flash(string name, Transform parent)
    {
        Text text = Build.Tween(name, parent).gameObject.AddComponent<Text>();
        return text;
    }

    static GameObject Panel(string name, Transform parent)
    {
        GameObject panel = Build.Tween(name, parent).gameObject;
        panel.AddComponent<ScreenCover>();
        panel.SetActive(false);
        return panel;
    }

    public static void Ingame()
    {
        GameObject canvas = Build.Canvas();
        Transform ui = canvas.transform;
        CarParkGameRule rule = Build.Add<CarParkGameRule>("CarParkGameRule");
        rule.trafficSystem = rule.gameObject.AddComponent<EasyTrafficSystem>();
        rule.ingameMission = rule.gameObject.AddComponent<InGameMission>();
        rule.truckUI = rule.gameObject.AddComponent<TruckUi>();
        rule.cameraList = new string[] { "CarBack", "FristCamera", "Top" };
        rule.MusicList = new string[] { "Pro", "Pro2", "Pro3" };
        rule.MusicList_FreeMode = new string[] { "Freemode", "Freemode2" };
        rule.carStartPosition = Build.Add<SetCarPositionNode>("CarStartPosition");

        SceneChanger weather = Build.Add<SceneChanger>("SceneChanger");
        weather.rain = Build.Go("Rain", weather.transform);

        Camera camera = Build.Add<Camera>("Main Camera");
        camera.tag = "MainCamera";
        camera.gameObject.AddComponent<CarBackCameraDeal>();
        SmoothFollow follow = rule.followCamera = camera.gameObject.AddComponent<SmoothFollow>();
        follow.followDatas.Add(View("CarBack", new Vector3(0, 5, -12), new Vector3(0, 1, 4)));
        follow.followDatas.Add(View("CarBack2", new Vector3(0, 8, -18), new Vector3(0, 1, 4)));
        follow.followDatas.Add(View("FristCamera", new Vector3(0, 2.5f, 4), new Vector3(0, 2, 20)));
        follow.followDatas.Add(View("Top", new Vector3(0, 30, -4), Vector3.zero));
        follow.followDatas.Add(View("CarSide", new Vector3(10, 3, 0), Vector3.zero));
        follow.followDatas.Add(View("GetOnBus", new Vector3(6, 2, 4), new Vector3(0, 1, 2)));
        follow.followDatas.Add(View("Camera_Start1", new Vector3(0, 2, 10), new Vector3(0, 1.5f, 0)));
        follow.followDatas.Add(View("Camera_Start2", new Vector3(-6, 3, 8), new Vector3(0, 1.5f, 0)));
        follow.followDatas.Add(View("Camera_Start3", new Vector3(6, 2, 6), new Vector3(0, 1.5f, 0)));
        follow.followDatas[0].useShake = true;
        follow.nowFollowData = follow.followDatas[0];
        CanvasGroup fade = follow.fade = Build.Image("CameraFade", ui).gameObject.AddComponent<CanvasGroup>();
        fade.alpha = 0;
        rule.arrow = Place<MissionArrow>("MissionArrow", camera.transform, new Vector3(0, -1, 5));
        rule.arrow.arrowImage = rule.arrow.gameObject.AddComponent<Image>();
        rule.carMainTrigger = Build.Go("CarMainTrigger", camera.transform, false);
        Box(rule.carMainTrigger, Vector3.one * 2, true);
        rule.carMainTrigger.AddComponent<NoRainTrigger>().sceneChanger = weather;

        rule.blackPanel = Build.Image("BlackPanel", ui);
        rule.blackPanel.gameObject.AddComponent<CanvasGroup>();
        rule.levelText = Build.Text("LevelText", ui);

        CarParkUICtrl uiCtrl = rule.uiCtrl = Build.Add<CarParkUICtrl>("UICtrl", ui);
        rule.proModeShow = Build.Go("ProModeShow", ui);
        Transform pro = rule.proModeShow.transform;
        uiCtrl.timeText = Build.Text("Time", ui);
        uiCtrl.bestTime = Build.Text("BestTime", pro);
        for (int i = 1; i <= 3; i++)
        {
            Build.Tween("BestStar" + i, pro, UITween.TweenState.Show);
        }
        rule.ingameMission.stars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            rule.ingameMission.stars[i] = Build.Image("MissionStar" + (i + 1), pro).gameObject;
        }

        rule.freeModeShow = Build.Go("FreeModeShow", ui);
        Build.Button("QuitFreeModeWithConfirm", rule.freeModeShow.transform, rule.QuitFreeModeWithConfirm);
        Build.Tween("FreeModeTip", rule.freeModeShow.transform);
        rule.Fly = Build.Button("OnResetPosition", ui, rule.OnResetPosition).gameObject;
        rule.freeModeUnLockTip = Build.Text("FreeModeUnLockTip", ui, "Free mode unlocked!").gameObject;
        rule.freeModeUnLockTip.SetActive(false);

        // the game shows this tween to take the controls away (CloseMobileControl) and hides it to give them back
        Transform control = Build.Away("UIControl", ui).transform;
        rule.controlRoot = Build.Go("MobileCarControl", control);
        rule.controlRoot.AddComponent<DpadInputHelper>();
        Build.Add<DpadAxis>("Horizontal", rule.controlRoot.transform).AxisName = "Horizontal";
        Build.Add<DpadAxis>("Vertical", rule.controlRoot.transform);
        Build.Tween("UIBusInfo", ui, UITween.TweenState.Show);
        Build.Button("SkipOpenning", Build.Tween("SkipButton_Start", ui).transform, rule.SkipOpenning);
        uiCtrl.skipWalkingAnimationButton = Build.Button("SkipWalk", ui, rule.SkipWalk);

        uiCtrl.info = Flash("Info", ui);
        uiCtrl.missionInfo = Flash("MissionInfo", ui);
        uiCtrl.rewardText = rule.RewordText = Flash("Reward", ui);
        uiCtrl.giftItems = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            uiCtrl.giftItems[i] = Build.Image("Gift" + i, uiCtrl.rewardText.transform).gameObject;
        }

        Build.Button("ShowPause", ui, rule.ShowPause);
        Build.Button("CameraNextChange", ui, rule.CameraNextChange);
        string[] cameras = { "FristCamera", "Top", "CarSide", "CarBack" };
        uiCtrl.cameraButtons = new TwoStateButton[cameras.Length];
        for (int i = 0; i < cameras.Length; i++)
        {
            TwoStateButton two = uiCtrl.cameraButtons[i] = Build.Add<TwoStateButton>("ChangeCameraByName", ui);
            two.buttonName = cameras[i];
            two.image = two.gameObject.AddComponent<Image>();
            two.gameObject.AddComponent<Button>().onClick.AddListener(() => rule.ChangeCameraByName(two.gameObject));
        }
        Build.Button("ChangeBackCameraFar", ui, rule.ChangeBackCameraFar);
        Build.Button("ChangeBackCameraNear", ui, rule.ChangeBackCameraNear);
        Build.Button("ChangeBackCameraAngle45", ui, rule.ChangeBackCameraAngle45);
        Build.Button("ChangeBackCameraAngle0", ui, rule.ChangeBackCameraAngle0);

        uiCtrl.pause = Panel("Pause", ui);
        Transform pause = uiCtrl.pause.transform;
        Build.Button("HidePause", pause, rule.HidePause);
        Build.Button("OnMenu", pause, rule.OnMenu);
        Build.Button("OnReset", pause, rule.OnReset);
        Build.Button("OnLevelSelect", pause, rule.OnLevelSelect);
        Build.Button("PlayNextMuisc", pause, () => rule.PlayNextMuisc(1));

        uiCtrl.win = Panel("Win", ui);
        Transform over = Build.Tween("winOver", uiCtrl.win.transform).transform;
        uiCtrl.winTexts = new Text[5];
        string[] winNames = { "StarMoney", "TimeMoney", "StarInfo", "TimeInfo", "TotalMoney" };
        for (int i = 0; i < 5; i++)
        {
            uiCtrl.winTexts[i] = Build.Text(winNames[i], over);
        }
        uiCtrl.goodTexts = new Text[] { Build.Text("PeopleMoney", over), Build.Text("PeopleInfo", over) };
        for (int i = 1; i <= 3; i++)
        {
            Build.Tween("Star" + i, over);
        }
        Build.Tween("WatchAdToRewardInGame", over);
        Build.Tween("FreeModeResultPositionAdjust", over);
        Transform winButtons = Build.Tween("winOverButton", uiCtrl.win.transform).transform;
        Build.Button("OnNextLevel", Build.Away("FreeModeResultPositionAdjust", winButtons).transform, rule.OnNextLevel);
        Build.Button("OnMenu", winButtons, rule.OnMenu);
        Build.Button("OnReset", winButtons, rule.OnReset);

        uiCtrl.fail = Panel("Fail", ui);
        Build.Button("OnReset", uiCtrl.fail.transform, rule.OnReset);
        Build.Button("OnMenu", uiCtrl.fail.transform, rule.OnMenu);
        Build.Button("OnLevelSelect", uiCtrl.fail.transform, rule.OnLevelSelect);

        MiniMap(ui);
    }

    static void MiniMap(Transform ui)
    {
        MiniMap map = Build.Add<MiniMap>("MiniMap", ui);
        RectTransform rect = map.GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(160, 160);
        rect.anchoredPosition = new Vector2(90, -90);
        map.points = new List<MiniMapPoint>();
        map.setTimeScale = true;
        map.followPlayer = true;
        map.isAngleFollowPlayer = true;
        map.useRange = true;
        map.rangePoint = Place<RectTransform>("RangePoint", map.transform, new Vector3(0, 70, 0));
        map.limits = new Transform[4];
        Vector3[] edges = { new Vector3(0, 75, 0), new Vector3(0, -75, 0), new Vector3(-75, 0, 0), new Vector3(75, 0, 0) };
        for (int i = 0; i < 4; i++)
        {
            map.limits[i] = Place<RectTransform>("Limit" + i, map.transform, edges[i]);
        }
        map.center = Build.Add<RectTransform>("Center", map.transform);
        map.drager = Build.Add<ScrollRect>("Drager", map.center);
        map.map = Build.Add<RectTransform>("Map", map.drager.transform);
        map.mapImageRoot = Build.Add<RectTransform>("MapImage", map.map);
        map.mapImageRoot.sizeDelta = new Vector2(400, 400);
        GameObject close = Build.Go("OnClose", map.transform);
        close.AddComponent<Image>();
        map.closeButton = close.AddComponent<Button>();
        map.closeFlags = new GameObject[] { Build.Image("BigMapFrame", map.transform).gameObject };
        map.openFlags = new GameObject[] { Build.Image("SmallMapFrame", map.transform).gameObject };
    }

    public static GameObject Bus(string name)
    {
        GameObject bus = Build.Go(name);
        bus.tag = "Player";
        bus.AddComponent<RCCCarControllerV2>().canControl = true;
        bus.AddComponent<Rigidbody>();
        Box(bus, new Vector3(2.5f, 3, 10), false).center = new Vector3(0, 1.5f, 0);
        bus.AddComponent<MiniMapPoint>().type = MiniMapPoint.MiniPointType.Player;
        OverrideYiliCamera driver = bus.AddComponent<OverrideYiliCamera>();
        driver.data = View("FristCamera", new Vector3(-0.6f, 2.2f, 4.2f), new Vector3(-0.6f, 2, 20));
        CarAnims anims = bus.AddComponent<CarAnims>();
        anims.body = Build.Go("Body", bus.transform).transform;
        anims.carEyes = Build.Add<CarEyes>("Eyes", anims.body);
        anims.boostEffect = Build.Go("BoostEffect", bus.transform, false);
        Build.Add<BusRoadInfo>("BusRoadInfo", bus.transform);
        Place<TLJHear>("SteeringWheel", anims.body, new Vector3(-0.6f, 1.8f, 4.5f));
        return bus;
    }

    public static GameObject Level(string path)
    {
        string name = path.Substring(path.IndexOf('/') + 1);
        GameObject root = Build.Go(name);
        if (name == "FreeModeCheckPointManager")
        {
            CheckPoints(root);
            return root;
        }
        Ground(root.transform, new Vector3(400, 1, 400));
        if (name == "Level_FreeMode")
        {
            EasyPrefabNode node = root.AddComponent<EasyPrefabNode>();
            node.prefabs = new GameObject[] { World() };
            return root;
        }
        GameObject final = Place<MessageTrigger>("FinalPoint", root.transform, new Vector3(0, 1, 40)).gameObject;
        final.tag = "MissionPoint";
        final.GetComponent<MessageTrigger>().notificationName = "MissionComplete";
        final.AddComponent<MiniMapPoint>();
        Box(final, new Vector3(10, 8, 6), true);
        BusStop(root.transform, new Vector3(0, 0, 20));
        return root;
    }

    static void Ground(Transform parent, Vector3 size)
    {
        GameObject ground = Place<SetGameObjectLayer>("Ground", parent, new Vector3(0, -0.5f, 0)).gameObject;
        Box(ground, size, false);
        ground.AddComponent<MiniMapKuai>().size = size.x;
    }

    static void BusStop(Transform parent, Vector3 position)
    {
        HandUP stop = Place<HandUP>("BusStop", parent, position);
        stop.HandUpFlag = false;
        Box(stop.gameObject, new Vector3(8, 8, 4), true);
        stop.getOnBusNode = stop.gameObject.AddComponent<GetOnBusNode>();
        stop.gameObject.AddComponent<ReplaceRandonPerson>().peoplePositions = stop.gameObject.AddComponent<PeoplePositions>();
        Transform sign = Place<Transform>("Sign", stop.transform, new Vector3(5, 2, 0));
        stop.person = new DancePeople[2];
        for (int i = 0; i < 2; i++)
        {
            DancePeople person = stop.person[i] = Place<DancePeople>("Person" + i, stop.transform, new Vector3(4 + i, 0, 0));
            SetIKPosition ik = person.gameObject.AddComponent<SetIKPosition>();
            ik.animator = person.gameObject.AddComponent<Animator>();
            ik.type = AvatarIKGoal.RightHand;
            ik.target = sign;
        }
    }

    static void CheckPoints(GameObject root)
    {
        FreeModeCheckPointManager manager = root.AddComponent<FreeModeCheckPointManager>();
        manager.spawnPoints = new Transform[] { Place<Transform>("SpawnPoint0", root.transform, Vector3.zero), Place<Transform>("SpawnPoint1", root.transform, new Vector3(0, 0, 100)) };
        GameObject[] items = { Build.Go("Cola"), Build.Go("Burger"), Build.Go("Teddy") };
        for (int i = 0; i < 4; i++)
        {
            RandomObjectInHand hand = Place<RandomObjectInHand>("CheckPoint" + i, root.transform, new Vector3(0, 1, 20 + 20 * i));
            Box(hand.gameObject, new Vector3(10, 8, 4), true);
            hand.gameObject.AddComponent<MessageTrigger>().randomObject = hand;
            hand.gameObject.AddComponent<MiniMapPoint>();
            hand.views = new GameObject[] { Build.Go("Oil", hand.transform, i == 0), Build.Go("Nos", hand.transform, false), Build.Go("Gift", hand.transform, false) };
            hand.inHandObjects = items;
            hand.targetPosition = Place<Transform>("ItemPosition", hand.transform, Vector3.up * 2);
            hand.checkPoint_Type = RandomObjectInHand.checkPointType.oil;
            hand.autoAdd = i > 0;
        }
    }

    static GameObject World()
    {
        GameObject world = Build.Go("FreeWorld");
        Place<SetParent>("Fountain", world.transform, new Vector3(-20, 0, 30));
        Box(Place<Transform>("ParkCube", world.transform, new Vector3(0, 0, 130)).gameObject, new Vector3(60, 80, 60), true);
        SetGroundPosition lamp = Place<SetGroundPosition>("StreetLamp", world.transform, new Vector3(8, 3, 10));
        lamp.groundLayer = 1 << 8;
        lamp.groundDetectOffset = 5;
        lamp.setTOGroundStart = true;
        Transform truck = Place<Transform>("Truck", world.transform, new Vector3(20, 0, 50));
        Trailer trailer = Place<Trailer>("Trailer", truck, Vector3.zero);
        trailer.gameObject.AddComponent<Rigidbody>();
        trailer.center = Place<Transform>("Center", trailer.transform, new Vector3(0, 0.5f, 0));
        trailer.pos = new Vector3(0, 0, -9);
        BusStop(world.transform, new Vector3(0, 0, 105));
        return world;
    }
}
