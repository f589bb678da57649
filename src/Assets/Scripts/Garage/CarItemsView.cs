using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;

public class CarItemsView : EnhancedScrollerCellView
{
    public enum ItemType
    {
        paint,
        wheel
    }

    public GDEItemData _data;
    public ItemType type;
    public Image icon;
    public GameObject lockImage;
    public Text price;
    public GameObject selected;

    public override void RefreshCellView()
    {
        GDECarData car = Garage.single.GetNowCar();
        if (type == ItemType.paint)
        {
            icon.color = _data.paintcolor;
        }
        else
        {
            icon.sprite = Resources.Load<Sprite>("Icon/" + _data.icon);
        }
        lockImage.SetActive(!_data.isunlcok);
        price.text = "" + _data.money;
        selected.SetActive(_data.Key == (type == ItemType.paint ? car.nowpaint : car.nowwheel).Key);
    }

    public void OnClick()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, type == ItemType.paint ? "ChangeColor" : "ChangeWheel");
    }
}
