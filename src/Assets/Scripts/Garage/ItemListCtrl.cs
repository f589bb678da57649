using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

// the current car's paints or wheels as ItemBuyButtons
public class ItemListCtrl : MonoBehaviour
{
    public ItemBuyButton.ItemType type;
    public List<ItemBuyButton> buttons = new List<ItemBuyButton>();
    public int NowItemIndex;

    GDECarData loaded;

    void Update()
    {
        if (loaded != Garage.single.GetNowCar())
        {
            loaded = Garage.single.GetNowCar();
            Load();
        }
    }

    void Load()
    {
        bool paint = type == ItemBuyButton.ItemType.paint;
        List<GDEItemData> items = paint ? loaded.paint_list : loaded.wheel_list;
        string now = (paint ? loaded.nowpaint : loaded.nowwheel).Key;
        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].gameObject.SetActive(i < items.Count);
            if (i < items.Count)
            {
                buttons[i].nowIndex = i;
                buttons[i].LoadData(items[i]);
                if (items[i].Key == now)
                {
                    NowItemIndex = i;
                    CheckSelect(buttons[i]);
                }
            }
        }
    }

    public void CheckSelect(ItemBuyButton item)
    {
        foreach (ItemBuyButton b in buttons)
        {
            b.SelectImage.gameObject.SetActive(b == item);
        }
    }
}
