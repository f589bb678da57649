// Tests of a level round in pro and free mode, the mini map and the world behaviours
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TypeSafe;
using DarkTonic.MasterAudio;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class IngameTests
{
    static CarParkGameRule R { get { return CarParkGameRule.single; } }

    static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    static void Pro(params string[] then)
    {
        Game.Start();
        Game.Do("OnProMode");
        Game.Do(then);
    }

    static void Free(params string[] then)
    {
        Game.Start();
        Game.Do("OnFreeMode", "BuyFreeMode", "OnFreeMode", "Play");
        Game.Do(then);
    }

    static string Playlist
    {
        get { return MasterAudio.OnlyPlaylistController.PlaylistName; }
    }

    [Fact]
    public void ProLevelLoadsPlaysTheIntroAndGivesControl()
    {
        Pro();
        Assert.Equal("Level1", R.levelText.text);
        Assert.Equal(CarParkGameRule.GameState.starting, R.gameState);
        Assert.StartsWith("car1", R.userCar.name);
        Assert.Equal(new Vector3(0, 3, 0), R.userCar.transform.position);
        Assert.Equal(R.userCar.transform, R.followCamera.target);
        Assert.StartsWith("Camera_Start", R.followCamera.nowFollowData.name);
        Assert.Equal(1, R.missionCount);
        Assert.Equal("Pro", Playlist);
        Game.Do("wait:6");
        Assert.Equal(CarParkGameRule.GameState.running, R.gameState);
        Assert.Equal("CarBack", R.followCamera.nowFollowData.name);
        Assert.Equal(UITween.TweenState.Hide, Game.Tween("UIControl"));
        Assert.Contains("Yahoo02", MasterAudio.soundHistory);
        Assert.Equal("FinalPoint", R.arrow.lookTarget.name);
        Assert.True(Vector3.Dot(R.arrow.transform.forward, Vector3.forward) > 0.95f);
    }

    [Fact]
    public void PastLevelThreeTheSkipButtonEndsTheIntro()
    {
        Game.Start();
        Main.Sington().GetUserData().nowlevel = 4;
        Host.LoadScene("ingame");
        Game.Do("wait:1", "SkipOpenning");
        Assert.Equal(CarParkGameRule.GameState.running, R.gameState);
        Assert.Equal(UITween.TweenState.Hide, Game.Tween("SkipButton_Start"));
        Assert.Equal(UITween.TweenState.Hide, Game.Tween("UIControl"));
    }

    [Fact]
    public void ClockCountsDownThroughTheStarTimesToTimeOut()
    {
        Pro("wait:6");
        Assert.InRange(R.time, 110, 120);
        Assert.Equal("01:20", R.uiCtrl.bestTime.text);
        float time = R.time;
        Game.Do("wait:40");
        Assert.Equal(time - 40, R.time, 3);
        Assert.Equal("00:40", R.uiCtrl.bestTime.text);
        Assert.Equal(UITween.TweenState.Hide, Game.Tween("BestStar3"));
        Assert.Equal(UITween.TweenState.Show, Game.Tween("BestStar2"));
        Game.Do("wait:80");
        Assert.Equal("Time Out!", R.uiCtrl.info.text);
        Assert.True(R.uiCtrl.fail.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Game.OutOfReach("ShowPause");
        Game.OutOfReach("hold:Vertical=1:1");
        Pro("wait:6");
        R.userCar.transform.position = new Vector3(0, 3, 30);
        R.time = 0.3f;
        Game.Do("hold:Vertical=1:1", "wait:4");
        Assert.False(R.isWin || R.uiCtrl.win.activeSelf);
        Assert.False(Main.Sington().GetNowLevelData(2).isunlcok);
        Pro("wait:6");
        R.time = 0.01f;
        Host.Step();
        Game.Press("ShowPause");
        Host.Run(0.4f);
        Game.Press("OnReset");
        Game.Do("wait:3");
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DrivingIntoTheFinalPointWinsStarsAndCoins()
    {
        Pro("wait:6", "hold:Vertical=1:4", "wait:4");
        Assert.True(R.isWin);
        Assert.Contains("LevelComplete", MasterAudio.soundHistory);
        Assert.True(R.uiCtrl.win.activeSelf);
        Assert.Equal(UITween.TweenState.Show, Game.Tween("Star3"));
        Assert.Equal(3, Main.Sington().GetNowLevelData(1).nowStars);
        Assert.Equal(3, Main.Sington().GetUserData().nowStars);
        Assert.Equal(2150, Game.Money);
        Assert.Equal("150", R.uiCtrl.winTexts[0].text);
        Assert.True(Main.Sington().GetNowLevelData(2).isunlcok);
        Assert.Equal(UITween.TweenState.Show, Game.Tween("winOverButton"));
        Game.Do("OnNextLevel");
        Assert.Equal(2, Main.Sington().GetUserData().nowlevel);
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void ATurnedBusWinsWhenItsNoseReachesTheFinalPoint()
    {
        Pro("wait:6");
        R.userCar.transform.eulerAngles = new Vector3(0, 90, 0);
        R.userCar.transform.position = new Vector3(9, 3, 40);
        Game.Do("wait:0.1");
        Assert.True(R.isWin);
    }

    [Fact]
    public void TheUnlockDialogShowsOnceAndTheLastLevelLeadsToTheCover()
    {
        Pro("wait:6");
        Assert.False(R.freeModeUnLockTip.activeSelf);
        Main.Sington().GetUserData().nowStars = 28;
        Main.Sington().GetUserData().nowlevel = 40;
        NotificationCenter.DefaultCenter.PostNotification(R, "MissionComplete");
        Game.Do("wait:6");
        Assert.True(R.freeModeUnLockTip.activeSelf);
        Assert.Contains("NEW MODE UNLOCKED", Object.FindObjectOfType<InfoWindowsCtrl>().info.text);
        Game.Do("OnNo");
        R.CheckFreemodeUnlock();
        Host.Step();
        Assert.Null(Object.FindObjectOfType<InfoWindowsCtrl>());
        Game.Do("OnNextLevel");
        Assert.Equal("Cover", Application.loadedLevelName);
        Assert.Equal(UITween.TweenState.Show, Game.Tween("FreeModeUnlockTip"));
        int coins = Game.Money;
        Game.Do("OnFreeMode");
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Equal(coins, Game.Money);
    }

    [Fact]
    public void PauseCamerasMenuAndReset()
    {
        Pro("wait:6", "ShowPause");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(UITween.TweenState.Show, Game.Tween("Pause"));
        Game.Do("HidePause");
        Assert.Equal(1, Time.timeScale);
        Assert.False(R.uiCtrl.pause.activeSelf);
        Game.Do("ShowPause");
        Game.Press("HidePause");
        Host.Run(0.4f);
        Game.Press("ShowPause");
        Game.Do("wait:1");
        Assert.True(R.uiCtrl.pause.activeSelf);
        Game.Do("HidePause");
        Game.Do("CameraNextChange");
        Assert.Equal("FristCamera", R.followCamera.nowFollowData.name);
        Assert.Equal(UITween.TweenState.Hide, Game.Tween("UIBusInfo"));
        Game.Do("CameraNextChange");
        Assert.Equal("Top", R.followCamera.nowFollowData.name);
        Assert.Equal(UITween.TweenState.Show, Game.Tween("UIBusInfo"));
        Game.Do("CameraNextChange", "ChangeBackCameraFar");
        Assert.Equal("CarBack2", R.followCamera.nowFollowData.name);
        Game.Do("ChangeBackCameraNear");
        Assert.Equal("CarBack", R.followCamera.nowFollowData.name);
        Game.Do("ChangeCameraByName:2");
        Assert.Equal("Top", R.followCamera.nowFollowData.name);
        Assert.Equal(Color.green, R.uiCtrl.cameraButtons[1].image.color);
        Game.Do("ShowPause", "OnReset");
        Assert.Equal("ingame", Application.loadedLevelName);
        Assert.Equal(CarParkGameRule.GameState.starting, R.gameState);
        Game.Do("wait:6", "ShowPause", "OnMenu");
        Assert.Equal("Cover", Application.loadedLevelName);
    }

    [Fact]
    public void CarDeadHoldsTheCameraAndFails()
    {
        Pro("wait:6");
        R.CarDead();
        Game.Do("wait:4");
        Assert.Equal("Accident!", R.uiCtrl.info.text);
        Assert.Equal("CarBack", R.followCamera.nowFollowData.name);
        Assert.NotEqual(R.userCar.transform, R.followCamera.target);
        Assert.True(R.uiCtrl.fail.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PlayNextMuiscWalksTheModesList()
    {
        Pro();
        Assert.Equal("Pro2", R.PlayNextMuisc(1));
        Assert.Equal("Pro", R.PlayNextMuisc(2));
        Assert.Equal("Pro3", R.PlayNextMuisc(-1));
        Assert.Equal("Pro3", Playlist);
    }

    [Fact]
    public void FreeModeRoundCountsCheckPointsAndShowsTheResult()
    {
        Free();
        Assert.True(R.isFreeMode);
        Assert.Equal(new Vector3(0, 3, 0), R.userCar.transform.position);
        Assert.Equal(UITween.TweenState.Show, Game.Tween("FreeModeTip"));
        Assert.Equal("Freemode", Playlist);
        Assert.Equal("Freemode2", R.PlayNextMuisc(1));
        Assert.True(R.carMainTrigger.activeSelf);
        Game.Do("wait:4");
        Assert.Equal(UITween.TweenState.Hide, Game.Tween("FreeModeTip"));
        Assert.True(R.time > 6);
        Main.Sington().GetUserData().gameOil = 50;
        Game.Do("hold:Vertical=1:8");
        Assert.Equal(4, FreeModeCheckPointManager.single.triggerInCount);
        Assert.Equal(55, Main.Sington().GetUserData().gameOil);
        Vector3 road = R.trafficSystem.oldCarPosition + Vector3.up * 3;
        Game.Do("OnResetPosition");
        Assert.Equal(road, R.userCar.transform.position);
        Game.Do("QuitFreeModeWithConfirm");
        Assert.Contains("exit this mode", Object.FindObjectOfType<InfoWindowsCtrl>().info.text);
        Game.Do("OnYes");
        Assert.Equal("40", R.uiCtrl.winTexts[0].text);
        Assert.Equal(540, Game.Money);
        Assert.Equal("x4,x10", R.uiCtrl.winTexts[2].text);
        Game.OutOfReach("OnNextLevel");
        Assert.Equal(1, PlayerPrefs.GetInt("CarSpwanPointIndex"));
        Game.Do("OnMenu", "OnFreeMode");
        Game.Press("Play");
        Game.Do("wait:1.5");
        Assert.Equal(new Vector3(0, 3, 100), R.userCar.transform.position);
        Game.Press("OnResetPosition");
        Assert.Equal(100, R.userCar.transform.position.z, 1);
    }

    [Fact]
    public void CheckPointContentsAndRewards()
    {
        Free();
        RandomObjectInHand hand = Find("CheckPoint1").GetComponent<RandomObjectInHand>();
        Random.InitState(3);
        int nos = 0, items = 0;
        for (int i = 0; i < 500; i++)
        {
            hand.ChangeObject();
            nos += hand.checkPoint_Type == RandomObjectInHand.checkPointType.nos ? 1 : 0;
            items += hand.checkPoint_Type == RandomObjectInHand.checkPointType.gift && hand.itemIndex >= 0 ? 1 : 0;
        }
        Assert.InRange(nos, 70, 140);
        Assert.InRange(items, (500 - nos) * hand.pesent / 100 - 40, (500 - nos) * hand.pesent / 100 + 40);
        MessageTrigger trigger = hand.GetComponent<MessageTrigger>();
        hand.checkPoint_Type = RandomObjectInHand.checkPointType.nos;
        float speed = R.userCar.speed;
        NotificationCenter.DefaultCenter.PostNotification(trigger, "TriggerCheckPoint");
        Assert.True(R.userCar.GetComponent<CarAnims>().boostEffect.activeSelf);
        Assert.True(R.userCar.speed > speed);
        hand.checkPoint_Type = RandomObjectInHand.checkPointType.gift;
        hand.itemIndex = 2;
        NotificationCenter.DefaultCenter.PostNotification(trigger, "TriggerCheckPoint");
        Assert.True(R.uiCtrl.giftItems[2].activeSelf && !R.uiCtrl.giftItems[0].activeSelf);
        hand.checkPoint_Type = RandomObjectInHand.checkPointType.oil;
        NotificationCenter.DefaultCenter.PostNotification(trigger, "TriggerCheckPoint");
        Assert.False(R.uiCtrl.giftItems[2].activeSelf);
        Assert.Equal(3, FreeModeCheckPointManager.single.triggerInCount);
    }

    [Fact]
    public void MiniMapPlacesFollowsOpensAndCloses()
    {
        Pro("wait:6");
        MiniMap map = MiniMap.single;
        MiniMapPoint car = R.userCar.GetComponent<MiniMapPoint>();
        MiniMapPoint final = Find("FinalPoint").GetComponent<MiniMapPoint>();
        Assert.Equal(2, map.points.Count);
        Image ground = map.map.gameObject.GetComponentsInChildren<Image>(true).Single(i => i.name == "Ground");
        Assert.Equal(400 * map.scale, ground.GetComponent<RectTransform>().sizeDelta.x * ground.transform.lossyScale.x / map.map.lossyScale.x, 1);
        R.userCar.transform.position = new Vector3(10, 3, 20);
        R.userCar.transform.eulerAngles = new Vector3(0, 90, 0);
        Host.Step();
        RectTransform icon = car.inMiniMapUI.GetComponent<RectTransform>();
        Assert.Equal((map.centeroffset + new Vector2(10, 20)) * map.scale, icon.anchoredPosition);
        Assert.Equal(270, icon.localEulerAngles.z, 1);
        Assert.Equal(-icon.anchoredPosition, map.map.anchoredPosition);
        Assert.Equal(90, map.center.localEulerAngles.z, 1);
        final.transform.position = new Vector3(0, 0, 2000);
        Host.Step();
        Assert.True(Vector3.Distance(final.inMiniMapUI.transform.position, map.center.position) <= map.range + 0.01f);
        Game.Do("tap:MiniMap");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(map.openMapSize, map.GetComponent<RectTransform>().sizeDelta);
        Assert.True(map.closeButton.gameObject.activeSelf && map.closeFlags[0].activeSelf);
        Assert.True(final.inMiniMapUI.transform.position.y <= map.limits[0].position.y + 0.01f);
        Game.Do("OnClose");
        Assert.Equal(1, Time.timeScale);
        TimeManager.scale = 0.5f;
        Game.Do("tap:MiniMap", "OnClose");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(new Vector2(160, 160), map.GetComponent<RectTransform>().sizeDelta);
        Assert.Same(map.GetGroupItemParent("Missions"), map.GetGroupItemParent("Missions"));
        Assert.Equal(map.mapImageRoot.parent, map.GetGroupItemParent("Missions").parent);
        final.enabled = false;
        Assert.Single(map.points);
        Find("Ground").GetComponent<MiniMapKuai>().enabled = false;
        Host.Step();
        Assert.DoesNotContain(map.map.gameObject.GetComponentsInChildren<Transform>(true), t => t.name == "FinalPoint" || t.name == "Ground");
    }

    [Fact]
    public void WorldBehavioursInTheFreeWorld()
    {
        Free();
        Assert.Equal(0.05f, Find("StreetLamp").transform.position.y, 3);
        Assert.Equal(LayerMask.NameToLayer("Ground"), Find("Ground").layer);
        Assert.Null(Find("Fountain").transform.parent);
        Trailer trailer = Find("Trailer").GetComponent<Trailer>();
        Assert.Null(trailer.transform.parent);
        Assert.True(trailer.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(new Vector3(0, 0.5f, 0), trailer.GetComponent<Rigidbody>().centerOfMass);
        Assert.Equal(new Vector3(20, 0, 41), trailer.transform.position);
        Animator person = Find("Person0").GetComponent<Animator>();
        Assert.Equal(1, person.GetIKPositionWeight(AvatarIKGoal.RightHand));
        Assert.Equal(Find("Sign").transform.position, person.GetIKPosition(AvatarIKGoal.RightHand));
        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        Game.Do("wait:1");
        CrossPlatformInputManager.SetAxis("Horizontal", 0);
        Assert.Equal(10, Find("SteeringWheel").transform.localEulerAngles.y, 1);
        Assert.True(Find("Rain").activeSelf);
        Game.Do("hold:Vertical=1:8");
        Assert.False(Object.FindObjectOfType<SceneChanger>().rain.activeSelf);
        Game.Do("hold:Vertical=1:8");
        Assert.True(Object.FindObjectOfType<SceneChanger>().rain.activeSelf);
        Assert.True(Find("BusStop").GetComponent<HandUP>().HandUpFlag);
    }

    [Fact]
    public void ShowCarCameraInfoMovesTheMainCameraWhenItsCarShows()
    {
        Game.Start("Garage");
        Game.Do("drag:buyCarScroller=1");
        Vector3 target = Garage.single.carShows[1].GetComponent<ShowCarCameraInfo>().targetPosition;
        Assert.Equal(target, Camera.main.transform.localPosition);
    }

    [Fact]
    public void TypeSafeCataloguesListLoadAndUnload()
    {
        Game.Start();
        Resource<TextAsset> data = SRResources.GetContents<TextAsset>().First(r => r.Name == "gde_data");
        Assert.Contains("\"User\"", data.Load().text);
        Assert.True(data.IsLoaded);
        SRResources.UnloadAll();
        Assert.False(data.IsLoaded);
        Assert.Equal(SRResources.Level.Level1.Path, SRResources.GetContentsRecursive<GameObject>().First(r => r.Name == "Level1").Path);
        Assert.NotNull(SRResources.Level.Level1.Load().GetComponentInChildren<MessageTrigger>(true));
        Assert.DoesNotContain(SRResources.GetContents<GameObject>(), r => r.Name == "Level1");
        Assert.Equal(new[] { "Spalsh", "Cover", "Garage", "Loading", "ingame" }, SRScenes.All.Select(x => x.name));
        Assert.Contains(SRTags.MissionPoint, SRTags.All);
        Assert.Equal("Default", SRSortingLayers.Default.name);
    }

    [Fact]
    public void GroundWaitsSkipsForeignTriggersAndLayersReachChildrenInStart()
    {
        Game.Start();
        string[] boxes = { "Ground", "GroundTrigger", "Water" };
        for (int i = 0; i < boxes.Length; i++)
        {
            BoxCollider box = new GameObject(boxes[i]).AddComponent<BoxCollider>();
            box.isTrigger = i > 0;
            box.transform.position = new Vector3(0, i, 0);
        }
        GameObject lamp = new GameObject("Lamp");
        lamp.SetActive(false);
        lamp.transform.position = new Vector3(0, 4, 0);
        SetGroundPosition ground = lamp.AddComponent<SetGroundPosition>();
        ground.groundLayer = ~0;
        ground.groundDetectOffset = 10;
        ground.delayTime = 1;
        ground.setTOGroundStart = true;
        GameObject child = new GameObject("Bulb");
        child.transform.SetParent(lamp.transform);
        SetGameObjectLayer layer = lamp.AddComponent<SetGameObjectLayer>();
        layer.initInAwake = false;
        lamp.SetActive(true);
        Assert.Equal(0, child.layer);
        Host.Step();
        Assert.Equal(4, lamp.transform.position.y);
        Assert.Equal(LayerMask.NameToLayer("Ground"), child.layer);
        Game.Do("wait:1");
        Assert.Equal(1.55f, lamp.transform.position.y, 3);
    }
}
