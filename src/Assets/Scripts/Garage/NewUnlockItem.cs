using System;
using UnityEngine;
using UnityEngine.UI;

// the "WatchAdToUnlockItem" panel of a locked item: its price button and its watch-ad button
public class NewUnlockItem : MonoBehaviour
{
    public Text price;

    Action buy;
    Action watch;

    public void SetMoneyButton(string price, Action buy, Action watch)
    {
        this.price.text = price;
        this.buy = buy;
        this.watch = watch;
        UITween.ShowTween("WatchAdToUnlockItem");
    }

    public void HideButton()
    {
        WatchAdToUnlockItem.CloseInfo();
    }

    public void OnBuy()
    {
        buy();
    }

    void OnWatched()
    {
        watch();
    }
}
