/*
 * Runs the garage screen. On load it reads every car record into `cars` and instantiates a
 * matching show model into `carShows`, so the two lists share indices and `nowCar` selects from
 * both. Four tab handlers set `currentState`, and scroller drag-end events change the selected
 * car, paint or wheel. Nearly every change ends in FreashPage, which redraws the lock state,
 * purchase buttons and stat bars for `cars[nowCar]`. Paint and wheel picks arrive as "ChangeColor"
 * and "ChangeWheel" notifications, and Play reverts any locked pick before leaving.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
using GameDataEditor;
using EnhancedUI.EnhancedScroller;
using TapticPlugin;
using eeGames.Widget;
using DarkTonic.MasterAudio;
using Rewarded_Ads_Video.Scripts;

public class Garage : ZallalinComponent {
	public enum GarageState {
		Vehicle,
		Upgrade,
		Paint,
		Wheel
	}
	/// <summary>
	/// FreashPage reads this to decide whether the oil panel may show; only the four tab click
	/// handlers set it.
	/// </summary>
	public GarageState currentState;
	public List<GDECarData> cars = new List<GDECarData> ();
	public List<GameObject> carShows = new List<GameObject> ();
	/// <summary>
	/// Index into both cars and carShows. It keeps its default of 0 when no car key matches the
	/// saved user car in Awake.
	/// </summary>
	public int nowCar;
	
	public Transform busSpace;
	public Transform ccamera;
	public Text carNeedMoney;
	
	
	public Image speedLevel;
	public Image speedMaxLevel;
	public Image handlLevel;
	public Image handlMaxLevel;
	public Image NowLevel;
	public Image MaxLevel;
	
	public Image speedLevel2;
	public Image speedMaxLevel2;
	public Image handlLevel2;
	public Image handlMaxLevel2;
	public Text upDateNeedMoney;
	public Text fullDateNeedMoney;

	/// <summary>
	/// Records whether the "CarLock" tween is targeted, so FreashPage toggles it only when the lock
	/// state changes between cars.
	/// </summary>
	private bool isnowPageLock;
	public EnhancedScroller buyCarScroller;
	public EnhancedScroller paintScroller;
	public EnhancedScroller wheelScroller;
	public ThreeStateButton paintButton;
	public ThreeStateButton wheelButton;
	public ThreeStateButton upgredeButton;
	public ThreeStateButton buyCarButton;
	
	public BuyCarControl CarControl;
	public PaintItemControl paintItemControl;
	public WheelItemControl wheelControl;
	public Button cashBuyCarButton;
	public Image watchAdToUnlockCar;
	public Button claimCarButton;
	public Button realMoneyBuyCarButton;
	public Text CarNeedRealMoneyText;
	
	public static Garage single;

	/// <summary>
	/// When true, settling on a car by drag clears that car's new-car flag.
	/// </summary>
	public bool clearNewCarFlagInClick = true;
	public void Awake(){
		single = this;
		// Each car key is looked up in the data dictionary. The show model is loaded from
		// "ShowBus/" plus the car's toshow value.
		List<string> datas = Main.Sington().GetKeysBySchema("Car");
		for (int i = 0; i < datas.Count; i++) {
			GDECarData c;
			GDEDataManager.DataDictionary.TryGetCustom(datas[i], out c);
			cars.Add(c);
		}
		for (int i = 0; i < cars.Count; i++) {
			GameObject t = (GameObject)Instantiate (Resources.Load ("ShowBus/" + cars [i].toshow));
			// Passing false keeps the prefab's local position, rotation and scale relative to
			// busSpace instead of preserving its world placement.
			t.transform.SetParent(busSpace, false);
			carShows.Add(t);
			// The saved car key picks the starting index.
			if(cars[i].Key == Main.Sington().GetUserData().nowcar){
				nowCar = i;
			}
		}
	}

	public Image ShuLine;
	void Start(){
		// BuyCarClick runs first, so currentState is Vehicle and the page is drawn before
		// observers and listeners are attached.
		BuyCarClick ();
		NotificationCenter.DefaultCenter.AddObserver(this, "ChangeColor");
		NotificationCenter.DefaultCenter.AddObserver(this, "ChangeWheel");
		NotificationCenter.DefaultCenter.AddObserver(this, "ChangeBoard");
		NotificationCenter.DefaultCenter.AddObserver(this, "FreashPage");

		buyCarScroller.DragEndEvent += BuyCarDragEnd;
		paintScroller.DragEndEvent += PaintDragEnd;
		wheelScroller.DragEndEvent += WheelDragEnd;

		paintButton._button.onClick.AddListener (PaintClick);
		wheelButton._button.onClick.AddListener (WheelClick);
		upgredeButton._button.onClick.AddListener (UpgradeClick);
		buyCarButton._button.onClick.AddListener (BuyCarClick);

		FreashPage ();

		// The this != null test uses Unity's destroyed-object comparison, because the delayed call
		// can fire after the garage is gone.
		DOVirtual.DelayedCall(2f, delegate {
			if (this != null && DailyBonusControl.TodayIsFirstEnterGame()) {
				FindObjectOfType<TopBarW>().OnDailyClick();
			}
		});

		// After one second, the car scroller jumps to the restored car index.
		DOVirtual.DelayedCall(1.0f, delegate {
			CarControl.JumpTo(nowCar);
		});

		// The max-level bar is always full, and NowLevel fills against it in steps of 0.2.
		MaxLevel.fillAmount = 1;
	}

	[ContextMenu("Garege_CarTip1")]
	public void ShowGarege_CarTip1(){
		// Tips run only when the widget stack is empty.
		if (WidgetManager.Instance.nowStackSize == 0) {
			// Both cells start as the third active view. The loop then replaces them with the
			// first unlocked car cell and the cell after it.
			EnhancedScrollerCellView cell = buyCarScroller.activeCellViews[2];
			EnhancedScrollerCellView nextC = buyCarScroller.activeCellViews[2];
			for (int i = 0; i < buyCarScroller.activeCellViews.Count; i++) {
				if (buyCarScroller.activeCellViews[i].GetComponent<BuyCarItemView>()._data.isunlcok) {
					cell = buyCarScroller.activeCellViews[i];
					nextC = buyCarScroller.activeCellViews[i + 1];
					break;
				}
			}

			// Each tip opens from the previous tip's callback, so they appear in order: next car,
			// unlocked car, then the play button.
			TipManage.single.ShowTip("Tip_ChangeCar_1", nextC.gameObject, delegate {
				TipManage.single.ShowTip("Tip_ChangeCar_2", cell.gameObject, delegate {
					TipManage.single.ShowTip("Tip_ChangeCar_Play", playButton, delegate {
						
					}, 1f);
				}, 1f);
			}, 1f);
			// Counts how many times this tip sequence has started.
			PlayerPrefs.SetInt("GuardTip", PlayerPrefs.GetInt("GuardTip", 0) + 1);
		}
	}
	
	[ContextMenu("Garege_CarTip2")]
	public void ShowGarege_CarTip2(){
	}
		
	[ContextMenu("Garege_CarTip3")]
	public void ShowGarege_CarTip3(){
	}
	
	[ContextMenu("Garege_PaintTip1")]
	public void ShowGarege_PaintTip1(){
	}
	
	[ContextMenu("Garege_PaintTip2")]
	public void ShowGarege_PaintTip2(){
	}
	
	[ContextMenu("Garege_PaintTip3")]
	public void ShowGarege_PaintTip3(){
	}
	
	[ContextMenu("Garege_PaintTip4")]
	public void ShowGarege_PaintTip4(){
	}
	
	[ContextMenu("ShowGarageTip1")]
	public void ShowGarageTip1(){
	}

	/// <summary>
	/// i is the car index the scroller settled on. After nowCar changes, the page and both item
	/// lists are refreshed, the item lists with true, and then the shown model blinks and scales.
	/// </summary>
	public void BuyCarDragEnd(int i){
		nowCar = i;
		if(clearNewCarFlagInClick){
			GetNowCar().showNewCarFlag = false;
		}
		FreashPage();
		paintItemControl.FreshView(true);
		wheelControl.FreshView(true);
		carShows[nowCar].GetComponent<CarAnims>().carEyes.PlayBlink();
		carShows[nowCar].GetComponent<CarAnims>().PlayBodyScale();
		MasterAudio.PlaySound("SOSO2");
	}

	public void PaintDragEnd(int i){
		// Only the active cells at positions 3 and 2 are checked for the item at index i. The
		// first cell whose key matches is marked as paint and clicked, which applies the
		// selection. If neither matches, only the page refresh happens.
		GDEItemData data = cars[nowCar].paint_list[i];
		CarItemsView paintCell = paintScroller.activeCellViews[3] as CarItemsView;
		if(paintCell._data.Key == data.Key){
			paintCell.type = CarItemsView.ItemType.paint;
			paintCell.OnClick();
		}else{
			CarItemsView paintCell1 = paintScroller.activeCellViews[2] as CarItemsView;
			if(paintCell1._data.Key == data.Key){
				paintCell1.type = CarItemsView.ItemType.paint;
				paintCell1.OnClick();
			}
		}
		FreashPage();
	}

	public void WheelDragEnd(int i){
		// Same lookup as PaintDragEnd, against wheel_list, marking the matched cell as a wheel.
		GDEItemData data = cars[nowCar].wheel_list[i];
		CarItemsView wheelCell = wheelScroller.activeCellViews[3] as CarItemsView;
		if(wheelCell._data.Key == data.Key){
			wheelCell.type = CarItemsView.ItemType.wheel;
			wheelCell.OnClick();
		}else{
			CarItemsView wheelCell1 = wheelScroller.activeCellViews[2] as CarItemsView;
			if(wheelCell1._data.Key == data.Key){
				wheelCell1.type = CarItemsView.ItemType.wheel;
				wheelCell1.OnClick();
			}
		}
		FreashPage();
	}

	/// <summary>
	/// Returns the position of the current paint in paint_list, matched by key, or 0 when it isn't
	/// found.
	/// </summary>
	public int GetNowPaintNumber(){
		for (int i = 0; i < cars[nowCar].paint_list.Count; i++) {
			if(cars[nowCar].paint_list[i].Key == cars[nowCar].nowpaint.Key){
				return i;
			}
		}
		return 0;
	}

	public int GetNowWheelNumber(){
		for (int i = 0; i < cars[nowCar].wheel_list.Count; i++) {
			if(cars[nowCar].wheel_list[i].Key == cars[nowCar].nowwheel.Key){
				return i;
			}
		}
		return 0;
	}

	public void OnRealMoneyBuy(){
		ZallalinSDK.Instance().BillItem(this, GetNowCar().buycarkeykey);
	}

	public override void BuySucceeded ()
	{
		// If the current car is locked, the purchase unlocks it and logs an event. If it is
		// already unlocked, the purchase raises its level by one.
		if(GetNowCar().isunlcok == false)
		{
			UnlockCarProcess();
			GoogleAnalyticsV4.getInstance().LogEvent("UnlockCarby dollars", Application.loadedLevelName, string.Empty, 0);
		}else{
			cars[nowCar].nowLevel += 1;
			FreashPage();
			MasterAudio.PlaySound("upgrade");
		}
	}

	/// <summary>
	/// Shared unlock path for real-money and ad unlocks: it sets the flag, redraws the page and
	/// plays the unlock sounds.
	/// </summary>
	void UnlockCarProcess ()
	{
		GetNowCar().isunlcok = true;
		FreashPage();
		
		PlayBuyCarSound();
	}
	
	public void Play(){
		// Both branches apply CheckCarSurface and save the selected car key. Free mode then loads
		// the "ingame" scene directly, and other modes open the level panel.
		if (ModeInfo.GetSington().IsInFreeMode()) {
			CheckCarSurface ();
			Main.Sington ().GetUserData ().nowcar = this.GetNowCar ().Key;
			Loading.LoadScene ("ingame", "Loading");
		} else {
			CheckCarSurface ();
			Main.Sington ().GetUserData ().nowcar = GetNowCar ().Key;
			LevelAndScenePanelControl.instance.Show();
		}
	}

	public GameObject playButton;
	/// <summary>
	/// A paint or wheel that is still locked was only previewed. It is replaced by the temp choice,
	/// which is the last unlocked pick, before surfaces refresh.
	/// </summary>
	public void CheckCarSurface(){
		if (!cars [nowCar].nowpaint.isunlcok) {
			cars[nowCar].nowpaint = cars[nowCar].temppaint;
		}
		if (!cars [nowCar].nowwheel.isunlcok) {
			cars[nowCar].nowwheel = cars[nowCar].tempwheel;
		}
		NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
	}

	void ChangeColor(NotificationCenter.Notification note){
		// Nothing happens when the item is already the current paint. temppaint follows only
		// unlocked items, while nowpaint follows any item, so a locked paint can be previewed and
		// later reverted by CheckCarSurface.
		if(cars[nowCar].nowpaint.Key != ((CarItemsView)note.sender)._data.Key){
			MasterAudio.PlaySound("Paint");
			if(((CarItemsView)note.sender)._data.isunlcok){
				cars[nowCar].temppaint = ((CarItemsView)note.sender)._data;
			}
			cars[nowCar].nowpaint = ((CarItemsView)note.sender)._data;
			NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
		}
	}
	
	void ChangeWheel(NotificationCenter.Notification note){
		// Same preview rule as ChangeColor, applied to wheels.
		if(cars[nowCar].nowwheel.Key != ((CarItemsView)note.sender)._data.Key){
			MasterAudio.PlaySound("WheelUpdate");
			if(((CarItemsView)note.sender)._data.isunlcok){
				cars[nowCar].tempwheel = ((CarItemsView)note.sender)._data;
			}
			cars[nowCar].nowwheel = ((CarItemsView)note.sender)._data;
			NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
		}
	}
	
	public GDECarData GetNowCar(){
		return cars[nowCar];
	}

	public void OnGiftCarClaim(){
		UITween.ShowTween ("HelpfulPanel");
	}

	public Color lightColor = Color.white;
	public Color blackColor = Color.clear;
	public Material garageLightMaterial;
	[ContextMenu("ChangeToLight")]
	public void ChangeToLight()
	{
		// DOKill first stops any running tween on the material. With 3 yoyo loops the emission
		// goes to the target, back, and to the target again, so it ends at lightColor.
		garageLightMaterial.DOKill ();
		garageLightMaterial.DOColor (lightColor, "_EmissionColor", 0.2f).SetLoops(3, LoopType.Yoyo);
	}
	
	[ContextMenu("ChangeToBlack")]
	public void ChangeToBlack()
	{
		// Same three-loop flash, ending at blackColor.
		garageLightMaterial.DOKill ();
		garageLightMaterial.DOColor (blackColor, "_EmissionColor", 0.2f).SetLoops(3, LoopType.Yoyo);
	}

	public void FreashPage(){
		// The item lists refresh with false here, while the drag-end handlers pass true.
		CarControl.freshData ();
		paintItemControl.FreshView(false);
		wheelControl.FreshView(false);
		// Hides every show model, then shows only the one at nowCar.
		for (int i = 0; i < carShows.Count; i++) {
			carShows [i].gameObject.SetActive (false);
		}
		carShows [nowCar].gameObject.SetActive (true);

		// On the vehicle tab, OilPanel is shown for an unlocked car and set to its target state
		// for a locked one. On every other tab it is hidden.
		if(currentState == GarageState.Vehicle)
		{
			if(cars[nowCar].isunlcok){
				UITween.SetTweenShow("OilPanel");
			}else{
				UITween.SetTweenTarget("OilPanel");
			}
		}else{
			UITween.SetTweenHide("OilPanel");
		}

		if(cars[nowCar].isunlcok){
			if(isnowPageLock){
				UITween.SetTweenHide("CarLock");
				isnowPageLock = false;
			}
			ChangeToLight();
		}else{
			ChangeToBlack();
			// The buycarneedrealmoney text chooses the unlock route. "ad" shows only the watch-ad
			// image, "Remove Ads" shows only the claim button, and any other value shows both the
			// cash and real-money buttons.
			if(cars[nowCar].buycarneedrealmoney == "ad"){
				watchAdToUnlockCar.gameObject.SetActive(true);
				cashBuyCarButton.gameObject.SetActive(false);
				realMoneyBuyCarButton.gameObject.SetActive(false);
				claimCarButton.gameObject.SetActive(false);
			}else if(cars[nowCar].buycarneedrealmoney == "Remove Ads"){
				watchAdToUnlockCar.gameObject.SetActive(false);
				cashBuyCarButton.gameObject.SetActive(false);
				realMoneyBuyCarButton.gameObject.SetActive(false);
				claimCarButton.gameObject.SetActive(true);
			}else{
				watchAdToUnlockCar.gameObject.SetActive(false);
				cashBuyCarButton.gameObject.SetActive(true);
				realMoneyBuyCarButton.gameObject.SetActive(true);
				claimCarButton.gameObject.SetActive(false);
			}
			if(isnowPageLock == false){
				UITween.SetTweenTarget("CarLock");
				isnowPageLock = true;
			}
			NotificationCenter.DefaultCenter.PostNotification(this, "ResetCamera");
		}

		upDateNeedMoney.text = "" + cars[nowCar].upDateMoney;
		// The upgrade button and panel tweens are shown once nowLevel reaches 5 and hidden below
		// that.
		if(cars[nowCar].nowLevel >= 5){
			UITween.ShowTween("UpgradeButton");
			UITween.ShowTween("UIUpdate");
		}else{
			UITween.HideTween("UpgradeButton");
			UITween.HideTween("UIUpdate");
		}
		
		// Bars are scaled against fixed totals of 90 for speed and 60 for handling, and each
		// maximum is taken at level 5. Example: speed 40, speedAdd 5 and level 2 give 50/90 ≈
		// 0.56, with a maximum of 65/90 ≈ 0.72.
		float nowspeed = cars[nowCar].speed + cars[nowCar].nowLevel * cars[nowCar].speedAdd;
		float nowspeedmax = cars[nowCar].speed + 5 * cars[nowCar].speedAdd;
		float handspeed = cars[nowCar].handl + cars[nowCar].nowLevel * cars[nowCar].handlAdd;
		float handspeedmax = cars[nowCar].handl + 5 * cars[nowCar].handlAdd;
		speedLevel.fillAmount = nowspeed / 90;
		speedMaxLevel.fillAmount = nowspeedmax / 90;
		handlLevel.fillAmount = handspeed / 60;
		handlMaxLevel.fillAmount = handspeedmax / 60;

		speedLevel2.fillAmount = nowspeed / 90;
		speedMaxLevel2.fillAmount = nowspeedmax / 90;
		handlLevel2.fillAmount = handspeed / 60;
		handlMaxLevel2.fillAmount = handspeedmax / 60;

		// Level 5 gives 5 × 0.2 = 1, a full bar.
		NowLevel.fillAmount = cars[nowCar].nowLevel * 0.2f;
		carNeedMoney.text = "" + cars[nowCar].money;
		CarNeedRealMoneyText.text = "" + GetNowCar().buycarneedrealmoney;
		// A car priced at 0 shows the "OnlyMoney" tween.
		if(cars[nowCar].money == 0){
			UITween.ShowTween("OnlyMoney");
		}else{
			UITween.HideTween("OnlyMoney");
		}
	}

	public void OnFullUpdate(){
		// Logs the full-upgrade key, then requests a rewarded ad. The level itself is granted in
		// OnRewardAdCompleted.
		Debug.Log(GetNowCar().fullUpdatekey);
		ZallalinSDK.Instance().WatchRewardAd(this);
	}

	public override void OnRewardAdCompleted ()
	{
		// Grants one level at no coin cost.
		cars[nowCar].nowLevel += 1;
		FreashPage();
		MasterAudio.PlaySound("upgrade");
	}

	public void OnClickUpdate(){
		UpgradeYes ();
	}

	void UpgradeYes(){
		// The player needs at least upDateMoney coins. Otherwise the not-enough-money info is
		// shown with "GoShop".
		if (Main.Sington ().GetUserData ().money >= cars [nowCar].upDateMoney) {
			Main.Sington().GetUserData().money -= cars[nowCar].upDateMoney;
			cars[nowCar].nowLevel += 1;
			FreashPage();
			MasterAudio.PlaySound("upgrade");
		} else {
			InfoWindowsCtrl.AddInfo(this.gameObject, InfoWindowsCtrl.notEnoughtMoney, "GoShop",false,string.Empty, string.Empty);
		}
	}

	public void BuyCar(){
		BuyCarYes ();
	}

	void BuyCarYes(){
		// Same check, against the car's coin price. On success the car is unlocked here directly,
		// not through UnlockCarProcess, and a coin-specific event is logged.
		if (Main.Sington ().GetUserData ().money >= cars [nowCar].money) {
			Main.Sington().GetUserData().money -= cars[nowCar].money;
			cars[nowCar].isunlcok = true;
			FreashPage();
			PlayBuyCarSound();
			GoogleAnalyticsV4.getInstance().LogEvent("UnlockCarby coins", Application.loadedLevelName, string.Empty, 0);
		} else {
			InfoWindowsCtrl.AddInfo(this.gameObject, InfoWindowsCtrl.notEnoughtMoney, "GoShop",false, string.Empty, string.Empty);
		}
	}

	public void PlayBuyCarSound()
	{
		MasterAudio.PlaySound("Buy");
		// After 0.5 s the unlock sound plays with an index that wraps into 1–5. Number 2 gives
		// "UnlockCar_3", and number 7 gives 7 − 5 + 1, which is also "UnlockCar_3". The show model
		// then blinks and scales.
		DOVirtual.DelayedCall(0.5f, () =>
		                      {
			if(GetNowCar().number < 5)
			{
				MasterAudio.PlaySound ("UnlockCar_" + (GetNowCar ().number + 1));
			}else{
				MasterAudio.PlaySound ("UnlockCar_" + (GetNowCar().number - 5 + 1));
			}
			carShows[nowCar].GetComponent<CarAnims>().carEyes.PlayBlink();
			carShows[nowCar].GetComponent<CarAnims>().PlayBodyScale();
		});

	}


	public void BuyCarWithAD(){
		BuyCarWithAdYes ();
	}

	/// <summary>
	/// The ad unlock makes no coin check and goes straight to UnlockCarProcess.
	/// </summary>
	void BuyCarWithAdYes(){
		UnlockCarProcess ();
	}

	void GoShop(){
		WidgetManager.Instance.Push(WidgetName.ShopPanle, true, false, false, false);
	}

	public void PaintClick(){
		// Each tab handler sets currentState, shows its own banner, hides the other three and
		// marks its tab button as chosen.
		currentState = GarageState.Paint;

		UITween.ShowTween("PaintBanner");
		UITween.HideTween("WheelBanner");
		UITween.HideTween("BuyCarBanner");
		UITween.HideTween("UpgardeBanner");

		paintButton.SetChoosed (true);
		wheelButton.SetChoosed (false);
		upgredeButton.SetChoosed (false);
		buyCarButton.SetChoosed (false);

		// The paint scroller jumps to the current paint and refreshes its active cells before
		// PaintDragEnd reads them, so the matching cell can be found and applied again.
		int i = GetNowPaintNumber();

		paintItemControl.JumpTo (i);
		paintScroller.RefreshActive ();
		PaintDragEnd (i);

		// ShuLine is enabled on the paint, wheel and vehicle tabs and disabled on the upgrade tab.
		if(ShuLine.enabled == false){
			ShuLine.enabled = true;
		}
		UITween.SetTweenHide ("OilPanel");
	}

	public void WheelClick(){
		currentState = GarageState.Wheel;
		UITween.HideTween("PaintBanner");
		UITween.ShowTween("WheelBanner");
		UITween.HideTween("BuyCarBanner");
		UITween.HideTween("UpgardeBanner");

		paintButton.SetChoosed (false);
		wheelButton.SetChoosed (true);
		upgredeButton.SetChoosed (false);
		buyCarButton.SetChoosed (false);
		int i = GetNowWheelNumber();

		// Same jump, refresh and reapply order as PaintClick, for wheels.
		wheelControl.JumpTo (i);
		wheelScroller.RefreshActive ();
		WheelDragEnd (i);
		if(ShuLine.enabled == false){
			ShuLine.enabled = true;
		}
		UITween.SetTweenHide ("OilPanel");



	}

	public void UpgradeClick(){
		currentState = GarageState.Upgrade;

		UITween.HideTween("PaintBanner");
		UITween.HideTween("WheelBanner");
		UITween.HideTween("BuyCarBanner");
		UITween.ShowTween("UpgardeBanner");
		UITween.SetTweenHide ("OilPanel");

		paintButton.SetChoosed (false);
		wheelButton.SetChoosed (false);
		upgredeButton.SetChoosed (true);
		buyCarButton.SetChoosed (false);
		WatchAdToUnlockItem.CloseInfo();

		if(ShuLine.enabled == true){
			ShuLine.enabled = false;
		}
	}

	public void BuyCarClick(){
		// Hides the watch-ad item tween and closes its info, then redraws the page for the vehicle
		// tab.
		UITween.HideTween("WatchAdToUnlockItem");
		currentState = GarageState.Vehicle;
		
		UITween.HideTween("PaintBanner");
		UITween.HideTween("WheelBanner");
		UITween.ShowTween("BuyCarBanner");
		UITween.HideTween("UpgardeBanner");

		paintButton.SetChoosed (false);
		wheelButton.SetChoosed (false);
		upgredeButton.SetChoosed (false);
		buyCarButton.SetChoosed (true);
		if(ShuLine.enabled == false){
			ShuLine.enabled = true;
		}
		FreashPage ();
		WatchAdToUnlockItem.CloseInfo ();
	}

	public void firstPurchaseReward(){
	}
}
