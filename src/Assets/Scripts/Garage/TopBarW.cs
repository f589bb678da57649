using UnityEngine;

public class TopBarW : MonoBehaviour
{
    public void OnDailyClick()
    {
        UITween.ShowTween("DailyBonus");
    }

    public void OnBack()
    {
        ChangeScene.StartChange("Cover", 2);
    }
}
