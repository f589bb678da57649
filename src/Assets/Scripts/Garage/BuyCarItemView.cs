using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;

public class BuyCarItemView : EnhancedScrollerCellView
{
    public GDECarData _data;
    public Image icon;
    public GameObject lockImage;
    public GameObject newFlag;

    public override void RefreshCellView()
    {
        icon.sprite = Resources.Load<Sprite>("Icon/" + _data.toshow);
        lockImage.SetActive(!_data.isunlcok);
        newFlag.SetActive(_data.showNewCarFlag);
    }
}
