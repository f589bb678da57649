/*
 * Shows either the unlocked state or the star progress for free mode; Start is public, and Cover
 * reruns it after an unlock.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeModeLockInfo : MonoBehaviour
{
    public Text[] destStarNumber;
    public Text[] nowStarNumber;
    public Text[] nowAndDestStarNumber;
    public Image[] starInfoFill;
    public GameObject[] freeModeObj;

    public GameObject tip;

    public void Start()
    {
        if (ModeInfo.GetSington().UnlockFreeMode())
        {
            if (freeModeObj.Length > 0)
            {
                for (int i = 0; i < freeModeObj.Length; i++)
                {
                    freeModeObj[i].SetActive(false);
                }
            }

            if (tip != null)
            {
                tip.SetActive(true);
            }
        }
        else
        {
            if (tip != null)
            {
                tip.SetActive(false);
            }

            SetStarNumberShow();
        }
    }

    public void SetStarNumberShow()
    {
        // need is GameConfiguration.NeedUnlockStar, the same threshold that
        // ModeInfo.CanAutoMaticUnlockFreeMode uses.
        int now = ModeInfo.GetSington().NowStarNumber(), need = GameConfiguration.NeedUnlockStar;
        foreach (Text t in destStarNumber) t.text = string.Empty + need;
        foreach (Text t in nowStarNumber) t.text = string.Empty + now;
        foreach (Text t in nowAndDestStarNumber) t.text = now + "/" + need;
        // The float cast avoids integer division: 12 stars of 30 give 0.4 rather than 0, and the
        // texts read 30, 12 and 12/30.
        foreach (Image i in starInfoFill) i.fillAmount = (float)now / need;
    }
}
