/*
 * One entry in an item list for a wheel, paint or car. LoadData picks a locked or unlocked look
 * from the item data. OnClick moves the list selection and then either applies the item or offers
 * it for sale. Buying with coins or through the watch callback unlocks the item, applies it to the
 * current garage car and posts "FreashPartyBusSurface".
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class ItemBuyButton : MonoBehaviour {
	public ItemListCtrl datalist;
	/// <summary>
	/// This button's position, compared with datalist.NowItemIndex.
	/// </summary>
	public int nowIndex;
	public Image SelectImage;
	public Image paintColor;
	public Image button;
	public Image carlock;
	public Text needmoney;
	public GDEItemData data;
	public enum ItemType
	{
		wheel,
		paint,
		car
	}
	public ItemType type;

	public NewUnlockItem buyUnlcokButton;

	void Start (){
	
	}

	public void LoadData(GDEItemData ndata){
		data = ndata;
		if (data.isunlcok)
			SetUnLock ();
		else
			SetLock ();
	}

	public void OnClick(bool isSound = true){
		// For an unlocked item, a car button at another index only moves the selection, while a
		// repeat click, or any paint or wheel click, applies the item. For a locked item, a car
		// button moves the selection and paint or wheel buttons open the buy prompt. A locked car
		// that is already selected does nothing more.
		datalist.CheckSelect (this);
		if(data.isunlcok == true)
		{
			if(type == ItemType.car && datalist.NowItemIndex != nowIndex){
				datalist.NowItemIndex = nowIndex;
			}else{
				ChangeData (this, isSound);
			}
			buyUnlcokButton.HideButton();
		}else{
			if(type == ItemType.car && datalist.NowItemIndex != nowIndex){
				datalist.NowItemIndex = nowIndex;
			}else if(type != ItemType.car){
				buyUnlcokButton.SetMoneyButton(data.money.ToString() ,BuyYes, WatchBuyOk);
			}
		}
	}

	void WatchBuyOk(){
		// Shared success path for coin and watch unlocks.
		data.isunlcok = true;
		SetUnLock ();
		ChangeData (this, true);
		buyUnlcokButton.HideButton();
		MasterAudio.PlaySound ("Buy");
	}

	void ChangeData(ItemBuyButton item, bool isSound){
		datalist.NowItemIndex = item.nowIndex;
		GDECarData car = Garage.single.GetNowCar ();
		if (item.type == ItemType.paint)
			car.nowpaint = car.temppaint = item.data;
		if (item.type == ItemType.wheel)
			car.nowwheel = car.tempwheel = item.data;
		if (isSound)
			MasterAudio.PlaySound (item.type == ItemType.wheel ? "WheelUpdate" : "Paint");
		NotificationCenter.DefaultCenter.PostNotification (this, "FreashPartyBusSurface");
	}

	void BuyYes(){
		// The player's coins must cover the item price, which is deducted before the unlock.
		if (Main.Sington ().GetUserData ().money >= data.money) {
			Main.Sington().GetUserData().money -= data.money;
			WatchBuyOk();
		} else {
			InfoWindowsCtrl.AddInfo(this.gameObject, InfoWindowsCtrl.notEnoughtMoney, "GoShop",false,string.Empty, string.Empty);
		}
		
	}

	void GoShop ()
	{
		GameWindowInterface.OpenWindow(GameWindow.Shop);
	}

	void SetLock(){
		// Paint swatches show their colour at full opacity, and wheel and car swatches load their
		// icon. For every type the button ends up tinted opaque 50% grey.
		Color tempCo = data.paintcolor;
		if (type == ItemType.paint) {
			tempCo.a = 1f;
			paintColor.color = tempCo;
		}
		if (type == ItemType.wheel) {
			tempCo = Color.white * 0.5f;
			tempCo.a = 1f;
			paintColor.sprite = Resources.Load<Sprite> ("Icon/" + data.icon);
		}
		if (type == ItemType.car) {
			tempCo = Color.white * 0.5f;
			tempCo.a = 1f;
			paintColor.sprite = Resources.Load<Sprite> ("Icon/" + data.icon);
		}
		tempCo = Color.white * 0.5f;
		tempCo.a = 1f;
		button.color = tempCo;
		
		carlock.gameObject.SetActive(true);
		needmoney.text = "" + data.money;
	}

	void SetUnLock(){
		paintColor.color = data.paintcolor;

		// Wheel and car icons reset the swatch colour to white, so paintcolor does not tint the
		// sprite.
		if (type == ItemType.wheel) {
			paintColor.sprite = Resources.Load<Sprite> ("Icon/" + data.icon);
			paintColor.color = Color.white;
		}
		if (type == ItemType.car) {
			paintColor.sprite = Resources.Load<Sprite> ("Icon/" + data.icon);
			paintColor.color = Color.white;
		}
		button.color = Color.white;
		carlock.gameObject.SetActive(false);
	}
	
	
}
