using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CarParkUICtrl : MonoBehaviour
{
    public Text timeText;
    public Text bestTime;
    public Text info;
    public Text missionInfo;
    public Text rewardText;
    public Text[] winTexts;
    public Text[] goodTexts;
    public GameObject pause;
    public GameObject win;
    public GameObject fail;
    public GameObject[] giftItems;
    public TwoStateButton[] cameraButtons;
    public Button skipWalkingAnimationButton;

    void Update()
    {
        timeText.text = GetTimeString(CarParkGameRule.single.time);
    }

    public string GetTimeString(float time)
    {
        int seconds = Mathf.CeilToInt(Mathf.Max(time, 0));
        return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
    }

    void Flash(Text text, string content)
    {
        text.text = content;
        string tween = text.GetComponent<UITween>().tweenName;
        UITween.ShowTween(tween);
        DOTween.Kill(tween);
        DOVirtual.DelayedCall(2, () => UITween.HideTween(tween)).SetId(tween);
    }

    public void ShowInfo(string content)
    {
        Debug.Log(content);
        Flash(info, content);
    }

    public void ShowMissionInfo(string content, bool succeed)
    {
        missionInfo.color = succeed ? Color.green : Color.red;
        Flash(missionInfo, content);
    }

    public void ShowReward(int money)
    {
        Main.Sington().GetUserData().money += money;
        ShowGiftItem(-1);
        Flash(rewardText, "+" + money);
    }

    public void ShowGitfReward(int count, int itemIndex)
    {
        ShowGiftItem(itemIndex);
        Flash(rewardText, "Gift x" + count);
    }

    // the icon under the reward text: the gift's item, or none (-1)
    void ShowGiftItem(int itemIndex)
    {
        for (int i = 0; i < giftItems.Length; i++)
            giftItems[i].SetActive(i == itemIndex);
    }

    public void FreeModeOilReward(float percent)
    {
        ShowGiftItem(-1);
        Main.Sington().GetUserData().gameOil = Mathf.Min(100, Main.Sington().GetUserData().gameOil + percent);
        Flash(rewardText, "Oil +" + percent + "%");
    }

    void Open(GameObject panel)
    {
        DOTween.Kill(panel);
        panel.SetActive(true);
        panel.GetComponent<UITween>().Show();
    }

    public void OpenFail()
    {
        Open(fail);
    }

    public void OpenWin()
    {
        Open(win);
    }

    public void OpenPause()
    {
        Open(pause);
    }

    public void ClosePause()
    {
        UITween.HideTween("Pause");
        DOVirtual.DelayedCall(0.5f, () => pause.SetActive(false)).SetId(pause);
    }

    public void SetWinInfo(int starMoney, int timeMoney, string starInfo, string timeInfo, int peopleMoney)
    {
        winTexts[0].text = starMoney.ToString();
        winTexts[1].text = timeMoney.ToString();
        winTexts[2].text = starInfo;
        winTexts[3].text = timeInfo;
        winTexts[4].text = (starMoney + peopleMoney).ToString();
    }

    public void SetGoodInfo(int peopleMoney, string peopleInfo)
    {
        goodTexts[0].text = peopleMoney.ToString();
        goodTexts[1].text = peopleInfo;
    }
}
