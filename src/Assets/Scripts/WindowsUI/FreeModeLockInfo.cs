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

    public FreeModeLockInfo()
    {
    }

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
    }
}
