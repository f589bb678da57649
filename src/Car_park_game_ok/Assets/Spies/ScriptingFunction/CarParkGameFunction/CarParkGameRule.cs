/*
 * Runs one play session of the bus game, from scene start to the result screen, in either a timed
 * level or free mode as reported by ModeInfo. Awake picks the mode and publishes the instance
 * through single. Start then spawns the level and the player bus, aims the follow camera and
 * starts the timers, music and arrow refresh. Update runs the clock, and the MissionComplete and
 * TriggerCheckPoint notifications registered in Start deliver wins and pickups. Win, fail and quit
 * paths end in ShowFail or ShowWinUI, which pay money, award stars and open result UI on DOTween
 * delays that ignore Unity's time scale.
 */
using UnityEngine;
using DG.Tweening;

public class CarParkGameRule : MonoBehaviour
{
    public enum GameState
    {
        starting,
        running,
        pause,
        stop
    }

    public TruckUi truckUI;
    public SmoothFollow followCamera;
    public InGameMission ingameMission;
    public MissionArrow arrow;
    public bool arrowLookOther;
    public GameObject player;
    public RCCCarControllerV2 userCar;
    public BusRoadInfo busRoadInfo;
    public Rigidbody userCarRigidbody;
    public string nowCameraName;
    public CarParkUICtrl uiCtrl;
    public int nowCameraIndex;
    public bool loadExcelData;
    public bool isFail;
    public bool isWin;
    public int missionCount;
    public GameObject finalPoint;
    public bool EditorLevel;
    public string[] MusicList;
    public string[] MusicList_FreeMode;
    public int nowMuiscIndex;
    private int nowGoods;
    private float s1Time;
    private float s2Time;
    private float s3Time;
    public string[] cameraList;
    /// <summary>
    /// Set in Awake to the latest instance, so other scripts can reach the running rule before
    /// Start has spawned the car.
    /// </summary>
    public static CarParkGameRule single;
    public GameObject freeModeShow;
    public GameObject proModeShow;
    public bool isFreeMode;
    public EasyTrafficSystem trafficSystem;
    public GameObject freeModeUnLockTip;
    public EasyPrefabNode levelCreator;
    private FreeModeCheckPointManager checkPointManager;
    public GameObject controlRoot;
    public SetCarPositionNode carStartPosition;
    public UnityEngine.UI.Image blackPanel;
    public UnityEngine.UI.Text levelText;

    public CarParkGameRule.GameState gameState;
    public GameObject carMainTrigger;
    public GameObject Fly;
    /// <summary>
    /// Set only when SkipOpenning runs while the intro is still in the starting state, so it
    /// separates a player skip from a call made after play began.
    /// </summary>
    private bool skiped;
    public bool isPasue;
    private int starBonus;
    private int newStars;
    public UnityEngine.UI.Text RewordText;
    private RandomObjectInHand.checkPointType _checkPointType;
    /// <summary>
    /// Money paid per passenger in a timed level, multiplied by
    /// BusRoadInfo.totalMissionPeopleCount; with 4 passengers the payout is 4 * 50 = 200.
    /// </summary>
    int peopleRewardOnePeople = 50;
    /// <summary>
    /// Seconds left in a timed level, counted down in Update; in free mode and editor levels it
    /// starts at 1 and only counts up. DetactTime and the star awards compare it against the
    /// level's g1st, g2st and g3st limits.
    /// </summary>
    public float time = 100f;
    public float hp = 3f;
    /// <summary>
    /// True only while the follow camera's current view name equals firstCameraViewName; false when
    /// no camera is assigned.
    /// </summary>
    public bool IsInFirstView
    {
        get
        {
            if (followCamera != null && firstCameraViewName == followCamera.nowFollowData.name)
                return true;
            return false;
        }
    }
    public int level = 1;
    public bool enableCloseByRadioButton = true;
    public string firstCameraViewName = "FristCamera";
    public bool decreaseTime = true;
    public System.Collections.Generic.List<GetOnBusNode> getOnMissionList = new System.Collections.Generic.List<GetOnBusNode>();
    public System.Collections.Generic.List<GetOffBusNode> getOffMissionList = new System.Collections.Generic.List<GetOffBusNode>();
    public System.Collections.Generic.List<GetOnAndOffBusNode> getOnAndOffMissionList = new System.Collections.Generic.List<GetOnAndOffBusNode>();
    public float carInitUpOffset = 3;
    public bool forceToZeroSpeedWithEmptyOil = true;
    public int freeModeMissionReward = 1000;
    public int checkPointReward = 1000;
    private int skipButtonLevel = 3;
    private int bonusReward = 1000;
    /// <summary>
    /// Runs before Start, so SetMode has already set isFreeMode and decreaseTime when Start
    /// branches on them.
    /// </summary>
    void Awake(){
        levelText.text = "Level" + Main.Sington().GetUserData().nowlevel;
        Debug.Log("levelText"+levelText);

        level = Main.Sington().GetUserData().nowlevel;
        single = this;

        ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHeyzapAds);
        SetMode();
        blackPanel.gameObject.SetActive(true);
        // Fades the panel's CanvasGroup alpha to 0 over 5 seconds, then BlackPanelChangeOver
        // deactivates it so it no longer covers the screen.
        blackPanel.GetComponent<CanvasGroup>().DOFade(0,5).OnComplete(BlackPanelChangeOver);
    }

    public void BlackPanelChangeOver()
    {
        blackPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Level 1 gets one interstitial type and levels 2 and above get another; a level of 0 or below
    /// shows no ad.
    /// </summary>
    void ShowAD()
    {
        if (level == 1)
        {
            ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHouseAd);
        }
        else if (level >= 2)
        {
            ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHeyzapAds);
        }
    }

    /// <summary>
    /// Switches the mode-specific UI and the clock direction as a pair: free mode stops the
    /// countdown and shows the Fly object, and timed mode does the reverse. The level label is
    /// hidden in free mode.
    /// </summary>
    public void SetMode()
    {
        if (ModeInfo.GetSington().IsInFreeMode())
        {
            isFreeMode = true;
            freeModeShow.SetActive(true);
            proModeShow.SetActive(false);
            decreaseTime = false;
            Fly.gameObject.SetActive(true);
        }
        else
        {
            isFreeMode = false;
            freeModeShow.SetActive(false);
            proModeShow.SetActive(true);
            decreaseTime = true;
            Fly.gameObject.SetActive(false);
        }
        levelText.gameObject.SetActive(!isFreeMode);
    }

    /// <summary>
    /// Shows the unlock hint only when free mode is unlocked but has never been entered.
    /// </summary>
    public void FreshTip()
    {
        if (ModeInfo.GetSington().UnlockFreeMode() && !ModeInfo.GetSington().HasEnterFreeMode())
        {
            freeModeUnLockTip.SetActive(true);
        }
        else
        {
            freeModeUnLockTip.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
        // The skip button starts hidden; CameraDeal reveals it later for levels above
        // skipButtonLevel.
        UITween.SetTweenHide("SkipButton_Start");
        ToggleSkipButton(false);
        NotificationCenter.DefaultCenter.AddObserver(this, "MissionComplete");
        NotificationCenter.DefaultCenter.AddObserver(this, "TriggerCheckPoint");

        // Timed levels load mission data, the time limit and a numbered level prefab from
        // Resources. Free mode builds its world from the checkpoint manager and the free-mode
        // level creator instead.
        if (!isFreeMode)
        {
            ingameMission.InitData(Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel));
            if (!EditorLevel)
                time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).Time;
            else
            {
                time = 1;
            }

            Instantiate(Resources.Load("Level/Level" + Main.Sington().GetUserData().nowlevel));

            GameObject carResources = (GameObject)Resources.Load("Bus/" + Main.Sington().GetUserData().nowcar);
            // The bus spawns at the pose stored in its own prefab, raised by carInitUpOffset so it
            // drops onto the road rather than starting inside it.
            Vector3 carStartPositon = carResources.transform.position + Vector3.up * carInitUpOffset;
            Quaternion startRotation = carResources.transform.rotation;
            GameObject userCarOb = (GameObject)GameObject.Instantiate(carResources, carStartPositon, startRotation);

            userCar = userCarOb.GetComponent<RCCCarControllerV2>();
            busRoadInfo = userCar.GetComponentInChildren<BusRoadInfo>();
            userCarRigidbody = userCar.GetComponent<Rigidbody>();
            StartCoroutine("CameraDeal");
        }
        else
        {
            time = 1;
            decreaseTime = false;
            // The checkpoint manager must exist before the spawn point is read, because
            // GetTargetSpawnPoint supplies the default pose for the bus.
            checkPointManager = ((GameObject)Instantiate(Resources.Load("Level/FreeModeCheckPointManager"))).GetComponent<FreeModeCheckPointManager>();
            Transform carStartpoint = checkPointManager.GetTargetSpawnPoint();
            GameObject carResources = (GameObject)Resources.Load("Bus/" + Main.Sington().GetUserData().nowcar);
            Vector3 carStartPositon = carStartpoint.position + Vector3.up * carInitUpOffset;
            Quaternion startRotation = carStartpoint.rotation;

            levelCreator = ((GameObject)Instantiate(Resources.Load("Level/Level_FreeMode"))).GetComponent<EasyPrefabNode>();
            levelCreator.AutoCreat = false;
            levelCreator.LoadAsset();

            // On the first free-mode entry, or when no earlier position was stored (zero vector),
            // the scene's carStartPosition node replaces the checkpoint spawn, and that pose is
            // saved through ModeInfo.
            if (PlayerPrefs.GetInt("FristTimeFreeModeEnterGame", 0) == 0 || ModeInfo.GetSington().oldCarPosition() == Vector3.zero)
            {
                PlayerPrefs.SetInt("FristTimeFreeModeEnterGame", 1);
                if (carStartPosition != null)
                {
                    carStartPositon = carStartPosition.transform.position + Vector3.up * carInitUpOffset;
                    startRotation = carStartPosition.transform.rotation;
                    ModeInfo.GetSington().StoreCarPosition(carStartPositon, startRotation.eulerAngles);
                }
            }
            GameObject userCarOb = (GameObject)GameObject.Instantiate(carResources, carStartPositon, startRotation);
            userCar = userCarOb.GetComponent<RCCCarControllerV2>();
            busRoadInfo = userCar.GetComponentInChildren<BusRoadInfo>();
            // Velocities are zeroed right after spawning, and the controller is switched on 0.5
            // real seconds later through ToggleUserCarEnable.
            userCarOb.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            userCarOb.GetComponent<Rigidbody>().velocity = Vector3.zero;
            ToggleUserCarEnable(true, 0.5f);
            Invoke("ShowFreeModeTip", 2);
            // The main trigger is enabled only after 2 real seconds, giving the bus time to settle
            // before it can touch checkpoints.
            DOVirtual.DelayedCall(2, () =>
            {
                carMainTrigger.SetActive(true);
                Debug.Log(" carMainTrigger.SetActive(true)");
            },true);
        }
        // Both modes end up here with userCar assigned, so the camera and its overrides attach to
        // whichever bus was spawned.
        followCamera.target = userCar.transform;


        // Every OverrideYiliCamera component on the bus gets the chance to change the follow
        // camera's view data.
        var yiliCamera = userCar.GetComponents<OverrideYiliCamera>();
        for (int i = 0; i < yiliCamera.Length; i++)
        {
            yiliCamera[i].OverrideTargetData(followCamera);
        }
        ChangeToLookMain();

        // The camera index is reset to the first entry and saved under NowCamera, which
        // ResetCamera later reads back.
        nowCameraIndex = 0;
        PlayerPrefs.SetInt("NowCamera", nowCameraIndex);
        Invoke("PlayMusic", 0.5f);
        // Counts the objects tagged MissionPoint that exist at this moment, including those from
        // the level prefab created above.
        missionCount = GameObject.FindGameObjectsWithTag("MissionPoint").Length;
        // Starts the star-threshold watcher in both modes; it reads the level data for the current
        // nowlevel either way.
        StartCoroutine(DetactTime());
        // The arrow refresh repeats every second only in timed levels, because free mode has no
        // mission targets to point at.
        if (!ModeInfo.GetSington().IsInFreeMode())
            InvokeRepeating("FreashLookTarget", 0.1f, 1);
    }

    /// <summary>
    /// Plays the scripted intro while the player has no controls, then hands over through
    /// SkipOpenning. It must be started by name, as Start does, so that StopCoroutine("CameraDeal")
    /// can end it early.
    /// </summary>
    System.Collections.IEnumerator CameraDeal()
    {
        CloseMobileControl();
        if (Main.Sington().GetUserData().nowlevel > skipButtonLevel && !isFreeMode)
        {
            UITween.ShowTween("SkipButton_Start");
        }

        CarAnims _CarAnims = userCar.GetComponent<CarAnims>();
        gameState = GameState.starting;
        followCamera.ChangeCameraByName("Camera_Start1", false);
        // These waits use scaled time. The full sequence lasts 1 + 1 + 3 + 2 + 0.5 + 0.5 = 8
        // seconds at normal speed.
        yield return new WaitForSeconds(1f);
        _CarAnims.PlayBodyLeftRightWave();
        _CarAnims.PlayBodyScale();
        _CarAnims.carEyes.PlayBlink();
        yield return new WaitForSeconds(1f);
        followCamera.ChangeCameraByNameWithFade("Camera_Start3", 0.5f);
        yield return new WaitForSeconds(3f);
        followCamera.ChangeCameraByNameWithFade("Camera_Start2", 0.5f);
        yield return new WaitForSeconds(2f);
        _CarAnims.PlayBodyScale();
        yield return new WaitForSeconds(0.5f);
        _CarAnims.StartDoBoost(0.5f);
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Yahoo02");
        yield return new WaitForSeconds(0.5f);
        SkipOpenning();
    }

    /// <summary>
    /// Ends the intro, either from the skip button or at the end of CameraDeal, then moves the game
    /// to running, switches to the saved camera index and brings back the mobile controls.
    /// </summary>
    public void SkipOpenning()
    {
        UITween.SetTweenHide("SkipButton_Start");
        if (gameState == GameState.starting)
            skiped = true;
        // Stopping by string name matches the way Start launched the coroutine, so a skip
        // mid-sequence cancels the remaining steps.
        StopCoroutine("CameraDeal");
        gameState = GameState.running;

        followCamera.ChangeCameraByNameWithFade(cameraList[nowCameraIndex], 0.5f);

        OpenMobileControl();
    }

    public void ShowFreeModeTip()
    {
        UITween.ShowTween("FreeModeTip");
        Invoke("HideFreeModeTip", 4);
    }

    public void HideFreeModeTip()
    {
        UITween.HideTween("FreeModeTip");
    }

    public void StartTime()
    {
    }

    /// <summary>
    /// With a positive delay the change happens after that many real seconds; otherwise it applies
    /// at once.
    /// </summary>
    public void ToggleUserCarEnable(bool flag, float delayTime = 0)
    {
        if (delayTime > 0)
            DOVirtual.DelayedCall(delayTime, () =>
            {
                userCar.enabled = flag;
            },true);
        else
            userCar.enabled = flag;
    }

    void OnDestroy()
    {
        // Kills the tweens tagged with this instance through SetId(this), which covers the delayed
        // fail and win calls.
        DOTween.Kill(this);
    }

    /// <summary>
    /// Places the bus 3 units above the position and angle recorded by the traffic system, then
    /// clears its speed and velocity.
    /// </summary>
    public void OnResetPosition()
    {
        Vector3 setPosition = new Vector3(trafficSystem.oldCarPosition.x, trafficSystem.oldCarPosition.y + 3, trafficSystem.oldCarPosition.z);
        userCar.transform.position = setPosition;
        userCar.transform.eulerAngles = trafficSystem.oldCarAngle;
        userCar.speed = 0;
        userCar.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Called every second in timed levels. When the arrow is in look-other mode and no such target
    /// remains, it returns to the main target.
    /// </summary>
    void FreashLookTarget()
    {
        arrow.lookTarget = ingameMission.GetNearestTarget(userCar.transform, arrowLookOther);
        if (arrowLookOther && arrow.lookTarget == null)
            ChangeToLookMain();
    }

    public void ChangeToLookOther()
    {
        arrow.ChangeColor(Color.red);
        arrowLookOther = true;
    }

    public void ChangeToLookMain()
    {
        arrow.ChangeColor(Color.green);
        arrowLookOther = false;
    }

    /// <summary>
    /// The crash camera follows 1 second later, so the impact is still seen from the current view.
    /// </summary>
    public void CarDead()
    {
        Invoke("DeadAndSetCameraFix", 1);
    }

    private void DeadAndSetCameraFix()
    {
        // A new object frozen at the bus's pose becomes the camera target, so the rear view stays
        // fixed while the wreck moves.
        GameObject carBackCamTarget = new GameObject();
        carBackCamTarget.transform.position = userCar.transform.position;
        carBackCamTarget.transform.eulerAngles = userCar.transform.eulerAngles;
        followCamera.target = carBackCamTarget.transform;
        followCamera.ChangeCameraByName("CarBack", true);
        followCamera.nowFollowData.useShake = false;
        ShowOutSideOver();
    }

    /// <summary>
    /// Runs alongside Update's clock, hiding each best-time star as the remaining time falls to its
    /// limit and showing the next limit. For example, with g3st 60, g2st 40 and g1st 20, at 60
    /// seconds left BestStar3 hides and the label shows 40.
    /// </summary>
    System.Collections.IEnumerator DetactTime()
    {
        s1Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g1st;
        s2Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g2st;
        s3Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g3st;
        uiCtrl.bestTime.text = uiCtrl.GetTimeString(s3Time);

        // Polls once per frame, and each loop ends only when Update has lowered time to the limit
        // or below.
        while (time > s3Time)
        {
            yield return null;
        }

        UITween.HideTween("BestStar3");
        uiCtrl.bestTime.text = uiCtrl.GetTimeString(s2Time);
        while (time > s2Time)
        {
            yield return null;
        }

        UITween.HideTween("BestStar2");
        uiCtrl.bestTime.text = uiCtrl.GetTimeString(s1Time);
        while (time > s1Time)
        {
            yield return null;
        }

        UITween.HideTween("BestStar1");
        uiCtrl.bestTime.text = uiCtrl.GetTimeString(s1Time);
    }

    /// <summary>
    /// Steps through the mode's playlist list with wraparound in both directions. With 3 entries,
    /// index 0 and step -1 give ((0 - 1) % 3 + 3) % 3 = 2. The list must not be empty.
    /// </summary>
    public string PlayNextMuisc(int step = 1)
    {
        string[] list = isFreeMode ? MusicList_FreeMode : MusicList;
        nowMuiscIndex = ((nowMuiscIndex + step) % list.Length + list.Length) % list.Length;
        DarkTonic.MasterAudio.MasterAudio.StartPlaylist("PlaylistController", list[nowMuiscIndex]);
        return list[nowMuiscIndex];
    }

    /// <summary>
    /// Started half a second after Start through Invoke, with the playlist chosen from ModeInfo's
    /// current mode.
    /// </summary>
    void PlayMusic()
    {
        if (ModeInfo.GetSington().IsInFreeMode())
            DarkTonic.MasterAudio.MasterAudio.StartPlaylist("PlaylistController", "Freemode");
        else
            randomPlayMusic();
    }

    public void randomPlayMusic()
    {

        if (isFreeMode)
        {
            DarkTonic.MasterAudio.MasterAudio.StartPlaylist("PlaylistController", "FreeMode");
        }
        else
        {
            DarkTonic.MasterAudio.MasterAudio.StartPlaylist("PlaylistController", "Pro");
        }



    }

    //Pasue
    public void StopTime()
    {
        isPasue = true;
    }

    public void ResetTime()
    {
        isPasue = false;
    }

    // Update is called once per frame
    void Update()
    {
        // While paused through StopTime, the clock, time-out check, first-view timer and oil stop
        // all freeze.
        if (isPasue)
            return;

        // Timed levels count down only until the win or fail flags are set. Free mode always
        // counts up. Editor levels count up only while decreaseTime is true.
        if (!EditorLevel)
        {
            if (!isFreeMode)
            {
                if (time > 0 && !isWin && !isFail && decreaseTime)
                    time -= Time.deltaTime;
            }
            else
            {
                time += Time.deltaTime;
            }
        }
        else
        {
            if (decreaseTime)
                time += Time.deltaTime;
        }
        // Fires only once, because isFail is set here, and the fail screen follows 1 real second
        // later. Free mode and editor levels start at 1 and never count down, so they never reach
        // this branch.
        if (time <= 0 && !isFail)
        {
            isFail = true;
            uiCtrl.ShowInfo("Time Out!");
            DOVirtual.DelayedCall(1, ShowFail,true).SetId(this);
            DarkTonic.MasterAudio.MasterAudio.PlaySound("TimeOut");

        }

        // Adds up how long the first-person view is in use; InGameMission keeps this total.
        if (followCamera.nowFollowData.name == firstCameraViewName)
        {
            ingameMission.firstCameraKeepTime += Time.deltaTime;
        }

        // In free mode an empty fuel tank pins the bus in place by clearing its velocity every
        // frame.
        if (isFreeMode && forceToZeroSpeedWithEmptyOil)
        {
            if (Main.Sington().GetUserData().gameOil <= 0)
            {
                // Free mode never assigns the rigidbody in Start, so it is looked up the first
                // time it is needed.
                if (userCarRigidbody == null)
                    userCarRigidbody = userCar.GetComponent<Rigidbody>();
                userCarRigidbody.velocity = Vector3.zero;
            }
        }
        if (busRoadInfo != null)
        {
        }
    }

    /// <summary>
    /// Reached after a time-out or a crash. Timed levels show the fail screen, while free mode
    /// takes the quit path, which ends on the win screen with the checkpoint payout.
    /// </summary>
    void ShowFail()
    {
        ZallalinSDK.Instance().HideBannerAd();
        StorePosition();
        if (!isFreeMode)
        {
            isFail = true;
            ShowAD();
            TimeManager.scale = 0;
            uiCtrl.OpenFail();
        }
        else
        {
            QuitFreeMode();
        }
    }

    /// <summary>
    /// Slows the game and shows the accident message, then calls ShowFail after 2 real seconds,
    /// since the DOTween delay ignores time scale.
    /// </summary>
    void ShowOutSideOver()
    {
        TimeManager.scale = 0.5f;
        uiCtrl.ShowInfo("Accident!");
        DOVirtual.DelayedCall(2, ShowFail,true).SetId(this);
        DarkTonic.MasterAudio.MasterAudio.PlaySound("TimeOut");

    }

    /// <summary>
    /// Receives the MissionComplete notification. The flag check lets only the first result count,
    /// so a win after a time-out, or a second win, does nothing.
    /// </summary>
    void MissionComplete(NotificationCenter.Notification note)
    {
        if (isFail || isWin)
            return;
        isWin = true;
        TimeManager.scale = 0.5f;
        DarkTonic.MasterAudio.MasterAudio.StopAllPlaylists();
        DarkTonic.MasterAudio.MasterAudio.PlaySound("LevelComplete");
        DOVirtual.DelayedCall(2, ShowWinUI,true).SetId(this);
    }

    /// <summary>
    /// Restores the view saved under NowCamera, which Start and CameraNextChange keep current.
    /// </summary>
    public void ResetCamera()
    {
        followCamera.ChangeCameraByName(cameraList[PlayerPrefs.GetInt("NowCamera")], true);
    }

    /// <summary>
    /// Fades into the boarding view when leaving first person, because a hard cut from inside the
    /// cab would jump; other views cut straight to it.
    /// </summary>
    public void ChangeGetOnBusCamera()
    {
        if (cameraList[nowCameraIndex] == firstCameraViewName)
        {
            followCamera.ChangeCameraByNameWithFade("GetOnBus", 0.5f, 0f);
        }
        else
        {
            followCamera.ChangeCameraByName("GetOnBus", true);
        }
    }

    /// <summary>
    /// Cycles to the next camera only while the player has control. The index wraps, so with 3
    /// cameras index 2 goes to 0.
    /// </summary>
    public void CameraNextChange()
    {

        if (!userCar.canControl)
        {
            return;
        }

        nowCameraIndex += 1;
        // Checking equality after the increment keeps the index within 0 to Length - 1.
        if (nowCameraIndex == cameraList.Length)
            nowCameraIndex = 0;
        PlayerPrefs.SetInt("NowCamera", nowCameraIndex);

        if (cameraList[nowCameraIndex] == firstCameraViewName)
        {
            UITween.HideTween("UIBusInfo");
        }
        else
        {
            UITween.ShowTween("UIBusInfo");
        }


        // The previous index is found with wraparound, so from 0 with 3 cameras it is (0 - 1 + 3)
        // % 3 = 2. A fade is used whenever the first-person view is entered or left.
        if (cameraList[(nowCameraIndex - 1 + cameraList.Length) % cameraList.Length] == firstCameraViewName || cameraList[nowCameraIndex] == firstCameraViewName)
        {
            followCamera.ChangeCameraByNameWithFade(cameraList[nowCameraIndex], 0.5f, 0f);
        }
        else
        {
            followCamera.ChangeCameraByName(cameraList[nowCameraIndex], true);
        }


    }

    /// <summary>
    /// Clears the selection on every camera button, marks the pressed button as selected and
    /// switches to the view named by that button.
    /// </summary>
    public void ChangeCameraByName(GameObject buttontarget)
    {
        for (int i = 0; i < uiCtrl.cameraButtons.Length; i++)
        {
            uiCtrl.cameraButtons[i].ChangeToNormal();
        }

        nowCameraName = buttontarget.GetComponent<TwoStateButton>().buttonName;
        buttontarget.GetComponent<TwoStateButton>().ChangeToSelect();

        followCamera.ChangeCameraByName(nowCameraName, true);
    }

    /// <summary>
    /// Points the fourth camera button at the far rear view, and switches right away only if the
    /// near rear view is showing. ChangeBackCameraNear does the opposite.
    /// </summary>
    public void ChangeBackCameraFar()
    {
        uiCtrl.cameraButtons[3].GetComponent<TwoStateButton>().buttonName = "CarBack2";
        if (followCamera.nowFollowData.name == "CarBack")
            ChangeCameraByName(uiCtrl.cameraButtons[3].gameObject);
    }

    public void ChangeBackCameraNear()
    {
        uiCtrl.cameraButtons[3].GetComponent<TwoStateButton>().buttonName = "CarBack";
        if (followCamera.nowFollowData.name == "CarBack2")
            ChangeCameraByName(uiCtrl.cameraButtons[3].gameObject);
    }

    public void ChangeBackCameraAngle45()
    {
        followCamera.GetComponent<CarBackCameraDeal>().useAngel = true;
    }

    public void ChangeBackCameraAngle0()
    {
        if (followCamera != null)
        {
            followCamera.GetComponent<CarBackCameraDeal>().useAngel = false;
        }
    }

    public void QuitFreeModeWithConfirm()
    {
        InfoWindowsCtrl.AddInfo(gameObject, "Are you sure you want to exit this mode?", "QuitFreeMode", false);
    }

    /// <summary>
    /// Ends a free-mode run by showing the win screen. Locking controls first stops the bus from
    /// being driven behind the results.
    /// </summary>
    public void QuitFreeMode()
    {
        float delayTime = 0.5f;
        // An open pause menu is closed first, and the extra half second allows that to happen
        // before the results appear.
        if (uiCtrl.pause.gameObject.activeSelf)
        {
            uiCtrl.ClosePause();
            delayTime += 0.5f;
        }

        TimeManager.scale = 0.5f;
        CarControl = false;
        DarkTonic.MasterAudio.MasterAudio.StopAllPlaylists();
        DOVirtual.DelayedCall(delayTime, ShowWinUI,true).SetId(this);
    }

    /// <summary>
    /// Banner hidden, results built, then the time scale set to 0. The result tweens already
    /// scheduled use DOTween delays that ignore time scale, so they still play.
    /// </summary>
    void ShowWinUI()
    {
        ZallalinSDK.Instance().HideBannerAd();
        ShowWinUIRatemeCallBack();
        TimeManager.scale = 0;
    }

    void ShowWinUIRatemeCallBack()
    {
        StorePosition();
        ShowAD();
        uiCtrl.OpenWin();
        UITween.SetTweenHide("winOver");
        UITween.SetTweenHide("winOverButton");
        UITween.SetTweenHide("Star1");
        UITween.SetTweenHide("Star2");
        UITween.SetTweenHide("Star3");
        UITween.SetTweenHide("WatchAdToRewardInGame");
        int stars = 0;
        float delayNext;
        // Free mode pays checkpoints × reward rate, for example 3 × 1000 = 3000, straight into the
        // money total, and shows it after half a real second.
        if (isFreeMode)
        {
            int count = FreeModeCheckPointManager.single.triggerInCount;
            int ratio = Main.Sington().GetUserData().freeModeCheckPointReward;
            Main.Sington().GetUserData().money += count * ratio;
            DOVirtual.DelayedCall(0.5f, () =>
            {
                uiCtrl.SetWinInfo(count * ratio,
                    0,
                    "x" + count + ",x" + ratio,
                    "x" + count + ",x" + ratio, 0);
            },true);

            DOVirtual.DelayedCall(0.5f + 2, () =>
            {
                Debug.Log("WatchAdToRewardInGame---");
                UITween.ShowTween("WatchAdToRewardInGame");
            },true);

            UITween.SetTweenTarget("FreeModeResultPositionAdjust");
            ShowWinInfoMenu();
        }
        else
        {
            // One star for any time left, one for time above g2st and one for time above g3st.
            // Each star adds 0.3 seconds to the result animation. For example, 50 seconds left
            // with g2st 40 and g3st 60 gives 2 stars and delayNext 1.6.
            UITween.SetTweenHide("FreeModeResultPositionAdjust");
            GameDataEditor.GDELevelDataData data = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel);
            delayNext = 1f;
            if (time > 0)
            {
                delayNext += 0.3f;
                UITween.ShowTween("Star1");
                stars++;
                data.mission1Completed = true;
            }

            if (time > data.g2st)
            {
                UITween.ShowTween("Star2");
                delayNext += 0.3f;
                stars++;
                data.mission2Completed = true;
            }

            if (time > data.g3st)
            {
                UITween.ShowTween("Star3");
                delayNext += 0.3f;
                stars++;
                data.mission3Completed = true;
            }
            // Only stars beyond the level's best record pay out. Going from 1 to 2 stars gives
            // newStars 1 and starBonus 1 × data.money. Otherwise both fields keep their current
            // values, which are zero in a fresh instance.
            if (stars > data.nowStars)
            {
                newStars = stars - data.nowStars;
                starBonus = (stars - data.nowStars) * data.money;
                data.nowStars = stars;
                Main.Sington().GetUserData().nowStars += newStars;
            }

            // Any win unlocks the level after the current one, whatever the star count.
            Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1).isunlcok = true;
            DOVirtual.DelayedCall(delayNext + 0.3f, () =>
            {
                uiCtrl.SetWinInfo(starBonus, (int)time * data.exmoney, "x" + newStars + ",x" + data.money, "x" + (int)time + ",x" + data.exmoney, busRoadInfo.totalMissionPeopleCount * peopleRewardOnePeople);

                DOVirtual.DelayedCall(2f, () =>
                {
                    UITween.ShowTween("WatchAdToRewardInGame");
                },true);
            },true);
            Main.Sington().GetUserData().money += starBonus + busRoadInfo.totalMissionPeopleCount * peopleRewardOnePeople;

            DOVirtual.DelayedCall(delayNext, () =>
            {
                ShowWinInfoMenu();
            },true);

            DOVirtual.DelayedCall(delayNext + 0.3f, () =>
            {
                uiCtrl.SetGoodInfo(busRoadInfo.totalMissionPeopleCount * peopleRewardOnePeople, "x" + busRoadInfo.totalMissionPeopleCount.ToString() + ",x" + peopleRewardOnePeople);
            },true);
        }
        FreshTip();
    }

    /// <summary>
    /// In timed levels, the rating handler's level completion runs first and calls
    /// CheckFreemodeUnlock when done. Free mode goes to the unlock check directly.
    /// </summary>
    [ContextMenu("ShowWinInfoMenu")]
    public void ShowWinInfoMenu()
    {
        UITween.ShowTween("winOver");
        if (!isFreeMode)
        {
            DOVirtual.DelayedCall(0.5f, () =>
            {
                VascoGames.Rateme.RatemeLevelHandler.GetInstance().CompleteLevel(level.ToString(), CheckFreemodeUnlock);
            },true);
        }
        else
        {
            CheckFreemodeUnlock();
        }
    }

    /// <summary>
    /// Shows the free-mode unlock dialog after a timed win only when it has not been shown, can
    /// unlock automatically and free mode has never been entered. Otherwise the result buttons
    /// appear at once.
    /// </summary>
    public void CheckFreemodeUnlock()
    {
        if (!isFreeMode && !ModeInfo.GetSington().HasShowFreeModeUnlockDialog && ModeInfo.GetSington().CanAutoMaticUnlockFreeMode() && !ModeInfo.GetSington().HasEnterFreeMode())
        {
            // Setting the flag before the dialog opens means later wins skip it for as long as
            // ModeInfo keeps the flag.
            ModeInfo.GetSington().HasShowFreeModeUnlockDialog = true;
            InfoWindowsCtrl.AddInfo(gameObject, "NEW MODE UNLOCKED\nDo you want to have a try?", "OnMenu", false, "ShowWinInfoMenuButton");
        }
        else
        {
            ShowWinInfoMenuButton();
        }
    }

    public void ShowWinInfoMenuButton()
    {
        UITween.ShowTween("winOverButton");
    }


    public void SuccessGetAdditionRewoard(GameObject rewardButton)
    {
    }

    /// <summary>
    /// Adds a video reward straight to the money total and plays the purchase sound.
    /// </summary>
    public void GetVideoRew(int count)
    {
        Main.Sington().GetUserData().money += count;
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");
    }

    /// <summary>
    /// Cached on the first call to CheckControlInputHelpers and never refreshed, so helpers created
    /// later are not included.
    /// </summary>
    private System.Collections.Generic.List<CnControls.DpadInputHelper> controlInputHelper = new System.Collections.Generic.List<CnControls.DpadInputHelper>();
    public void CheckControlInputHelpers(bool flag)
    {
        if (controlInputHelper.Count == 0)
            controlInputHelper.AddRange(FindObjectsOfType<CnControls.DpadInputHelper>());

        for (int i = 0; i < controlInputHelper.Count; i++)
        {
            controlInputHelper[i].enabled = flag;
        }
    }

    /// <summary>
    /// Pausing is ignored while the player has no control, for example during the intro or after a
    /// result.
    /// </summary>
    public void ShowPause()
    {
        if (!userCar.canControl)
        {
            return;
        }
        TimeManager.scale = 0;
        uiCtrl.OpenPause();
        CheckControlInputHelpers(false);
        ZallalinSDK.Instance().HideBannerAd();
    }

    /// <summary>
    /// Restores normal speed and input helpers and shows the banner again, reversing ShowPause.
    /// </summary>
    public void HidePause()
    {
        TimeManager.scale = 1;
        uiCtrl.ClosePause();
        CheckControlInputHelpers(true);
        HeyzapAdsManager.Instance().ShowBannerAd();
    }

    public void CompleteInGameMission(int index)
    {
        ingameMission.OpenStar(index);
        uiCtrl.ShowMissionInfo(ingameMission.SucceedInfo(index), true);
        ingameMission.FreashStars();
    }

    public void FailInGameMission(int index)
    {
        ingameMission.CloseStar(index);
        uiCtrl.ShowMissionInfo(ingameMission.FailInfo(index), true);
        ingameMission.FreashStars();
    }

    /// <summary>
    /// Each scene exit saves the free-mode spawn index first and resets the time scale to 1, so the
    /// next scene does not start paused or slowed.
    /// </summary>
    public void OnMenu()
    {
        StorePosition();
        TimeManager.scale = 1;
        Loading.LoadScene("Cover", "Loading");
        Debug.Log("Onmenu");
    }


    public void OnLevelSelect()
    {
        StorePosition();
        TimeManager.scale = 1;
        Loading.LoadScene("Garage", "Loading");
        Debug.Log("OnLevelSelect");
    }

    public void OnReset()
    {

        StorePosition();
        TimeManager.scale = 1;
        // Reloads the current scene by name, which restarts the level from scratch.
        Loading.LoadScene(Application.loadedLevelName, "Loading");
        Debug.Log("OnReset");
    }

    public void OnNextLevel()
    {
        StorePosition();
        TimeManager.scale = 1;
        // The level number is capped at 40; past that the game returns to the cover scene without
        // incrementing.
        if (Main.Sington().GetUserData().nowlevel + 1 > 40)
        {
            Debug.Log("通关");
            Loading.LoadScene("Cover", "Loading");
        }
        else
        {
            Main.Sington().GetUserData().nowlevel += 1;
            Loading.LoadScene("Garage", "Loading");
        }
    }

    public void StorePosition()
    {
        FreeModeCheckPointManager.SaveCarSpwanPointIndex();
    }

    /// <summary>
    /// Hiding always applies. Showing applies only above the user's forbiddenSkipLevelCount. Any
    /// tweens tagged ToggleSkipButton are killed first.
    /// </summary>
    public void ToggleSkipButton(bool flag)
    {
        DOTween.Kill("ToggleSkipButton", false);
        if (uiCtrl.skipWalkingAnimationButton != null)
        {
            Debug.Log("ToggleSkipButton " + flag + " --> Time " + Time.time);
            if (!flag)
            {
                uiCtrl.skipWalkingAnimationButton.gameObject.SetActive(flag);
            }
            else if (level > Main.Sington().GetUserData().forbiddenSkipLevelCount)
            {
                uiCtrl.skipWalkingAnimationButton.gameObject.SetActive(flag);
            }
        }
    }
    public void SkipWalk()
    {
    }
    /// <summary>
    /// Reads and writes the bus controller's canControl flag, and the setter also toggles the
    /// on-screen control root.
    /// </summary>
    public bool CarControl
    {
        get
        {
            return userCar.canControl;
        }

        set
        {
            // After a win or fail, control can still be taken away but can no longer be given
            // back.
            if (isFail || isWin)
                if (value)
                    return;
            userCar.canControl = value;
            if (controlRoot != null)
            {
                controlRoot.gameObject.SetActive(value);
                // Filled on first use and including inactive children, because the control root
                // may be hidden at that moment.
                if (dpadAxis.Count == 0)
                    dpadAxis.AddRange(controlRoot.GetComponentsInChildren<CnControls.DpadAxis>(true));
                for (int i = 0; i < dpadAxis.Count; i++)
                {
                    // Releases any finger still held on a D-pad axis, so hiding or showing the
                    // controls leaves no input stuck down.
                    if (dpadAxis[i].LastFingerId != -1)
                        dpadAxis[i].TryRelease(dpadAxis[i].LastFingerId);
                }
            }

        }
    }
    System.Collections.Generic.List<CnControls.DpadAxis> dpadAxis = new System.Collections.Generic.List<CnControls.DpadAxis>();
    /// <summary>
    /// Handles the TriggerCheckPoint notification. Anything not sent by a MessageTrigger with a
    /// randomObject is ignored; otherwise the pickup type picks fuel, a 3-second boost or a gift.
    /// </summary>
    public void TriggerCheckPoint(NotificationCenter.Notification note)
    {
        if (!(note.sender is MessageTrigger) || (note.sender as MessageTrigger).randomObject == null)
            return;
        int itemIndex = (note.sender as MessageTrigger).randomObject.itemIndex;

        _checkPointType = (note.sender as MessageTrigger).randomObject.checkPoint_Type;
        switch (_checkPointType)
        {
            case RandomObjectInHand.checkPointType.oil:
                AddOil(5);
                break;
            case RandomObjectInHand.checkPointType.nos:
                Nos();
                break;
            case RandomObjectInHand.checkPointType.gift:

                OnFreeModeCheckPointEnter(itemIndex);

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The amount is passed to the UI controller's oil reward; checkpoints pass 5, while the
    /// default is 2.
    /// </summary>
    public void AddOil(float _pecent = 2)
    {
        uiCtrl.FreeModeOilReward(_pecent);
    }

    public void Nos()
    {
        userCar.GetComponent<CarAnims>().DoBoost(3);
    }

    /// <summary>
    /// Outside free mode it shows a random reward from 100 to 199, since Random.Range with ints
    /// excludes the upper bound. Free mode shows a gift for the given item type instead.
    /// </summary>
    public void OnFreeModeCheckPointEnter(int itemType = -1)
    {
        if (!isFreeMode)
        {
            // The shown amount comes only from this call; nothing here adds it to the money total.
            uiCtrl.ShowReward(Random.Range(100, 200));
        }
        else
        {
            uiCtrl.ShowGitfReward(1, itemType);
        }
    }

    public void ChangeCameraToNormal()
    {
        ChangeCameraByName(cameraList[nowCameraIndex], false);
    }

    public void ChangeCameraTo(string _cameraName = "")
    {
        ChangeCameraByName(_cameraName, false);
    }

    /// <summary>
    /// Always switches immediately. When the flag is set, it also runs the camera update at once
    /// through UpdateCamera(true).
    /// </summary>
    public void ChangeCameraByName(string targetCameraName, bool ignoreTimedeltaTime = false)
    {
        followCamera.ChangeCameraByName(targetCameraName, true);
        if (ignoreTimedeltaTime)
            followCamera.UpdateCamera(true);
    }

    /// <summary>
    /// Sets the UIControl tween to its shown state and then plays its hide tween;
    /// CloseMobileControl does the two in the reverse order.
    /// </summary>
    [UnityEngine.ContextMenu("OpenMobileControl")]
    public void OpenMobileControl()
    {
        UITween.SetTweenShow("UIControl");
        UITween.HideTween("UIControl");
    }

    [UnityEngine.ContextMenu("CloseMobileControl")]
    public void CloseMobileControl()
    {
        UITween.SetTweenHide("UIControl");
        UITween.ShowTween("UIControl");
    }
}
