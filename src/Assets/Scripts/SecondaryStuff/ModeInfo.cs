/*
 * Keeps mode flags and a saved car pose in PlayerPrefs behind a lazily created singleton that
 * survives scene loads. GetSington builds a GameObject the first time it is needed. GameStartSet
 * writes zero defaults once per device, guarded by the FristTime_Set key. Free mode counts as
 * unlocked either by its stored flag or by reaching GameConfiguration.NeedUnlockStar stars. The
 * public string fields are the PlayerPrefs keys that these methods and Cover read and write.
 */
using UnityEngine;

public class ModeInfo : MonoBehaviour
{

    private static ModeInfo sington;

    public static ModeInfo GetSington()
    {
        // Unity's null check is also true for a destroyed instance, so a replacement is created in
        // that case.
        if (sington == null)
        {

            GameObject mo = new GameObject();
            mo.name = "ModeInfoSington";
            GameObject.DontDestroyOnLoad(mo);
            sington = mo.AddComponent<ModeInfo>();

        }
        return sington;
    }

    public void StoreCarPosition(Vector3 position, Vector3 angle)
    {
        PlayerPrefs.SetFloat(carPosition_X, position.x);
        PlayerPrefs.SetFloat(carPosition_Y, position.y);
        PlayerPrefs.SetFloat(carPosition_Z, position.z);

        PlayerPrefs.SetFloat(carAngle_X, angle.x);
        PlayerPrefs.SetFloat(carAngle_Y, angle.y);
        PlayerPrefs.SetFloat(carAngle_Z, angle.z);

    }

    public Vector3 oldCarPosition()
    {
        // PlayerPrefs.GetFloat returns 0 for a missing key, so before the first StoreCarPosition
        // this yields Vector3.zero; oldCarAngle behaves the same.
        return new Vector3(PlayerPrefs.GetFloat(carPosition_X), PlayerPrefs.GetFloat(carPosition_Y), PlayerPrefs.GetFloat(carPosition_Z));
    }

    public Vector3 oldCarAngle()
    {
        return new Vector3(PlayerPrefs.GetFloat(carAngle_X), PlayerPrefs.GetFloat(carAngle_Y), PlayerPrefs.GetFloat(carAngle_Z));
    }

    public string IsFreeMode = "IsFreeMode";
    public string FreeModeIsUnLock = "FreeModeIsUnLock";
    public string HaveEnteredFreeMode = "HaveEnteredFreeMode";
    public string HasShowFreeModeUnlockDialogPrefsKey = "HasShowFreeModeUnlockDialog";

    public string carPosition_X = "carPosition_X";
    public string carPosition_Y = "carPosition_Y";
    public string carPosition_Z = "carPosition_Z";

    public string carAngle_X = "carAngle_X";
    public string carAngle_Y = "carAngle_Y";
    public string carAngle_Z = "carAngle_Z";

    // Use this for initialization
    void Start()
    {
        GameStartSet();
    }

    public void GameStartSet()
    {
        if (PlayerPrefs.GetInt("FristTime_Set", 0) == 0)
        {
            PlayerPrefs.SetInt(IsFreeMode, 0);
            PlayerPrefs.SetInt(FreeModeIsUnLock, 0);
            PlayerPrefs.SetInt(HaveEnteredFreeMode, 0);
            PlayerPrefs.SetInt("FristTime_Set", 1);
        }
    }

    public bool IsInFreeMode()
    {
        if (PlayerPrefs.GetInt(IsFreeMode) == 1)
        {
            return true;
        }
        return false;
    }

    public bool UnlockFreeMode()
    {
        // The star path writes no flag, so its answer follows the current star count on each call.
        if (PlayerPrefs.GetInt(FreeModeIsUnLock) == 1 || CanAutoMaticUnlockFreeMode())
        {
            return true;
        }
        return false;
    }
    public bool HasEnterFreeMode()
    {
        return PlayerPrefs.GetInt(HaveEnteredFreeMode, 0) == 1;
    }

    public bool ShowCanPlayFreeMode()
    {
        // Uses FreeModeUnockStarNumber from user data, a separate threshold from the
        // GameConfiguration.NeedUnlockStar used for unlocking.
        if (PlayerPrefs.GetInt(HaveEnteredFreeMode, 0) == 0 && NowStarNumber() >= Main.Sington().GetUserData().FreeModeUnockStarNumber)
        {
            return true;
        }
        return false;
    }

    public bool HasShowFreeModeUnlockDialog
    {
        get
        {
            return PlayerPrefs.GetInt(HasShowFreeModeUnlockDialogPrefsKey, 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt(HasShowFreeModeUnlockDialogPrefsKey, value ? 1 : 0);
        }
    }

    public bool CanAutoMaticUnlockFreeMode()
    {
        return NowStarNumber() >= GameConfiguration.NeedUnlockStar;
    }

    public int NowStarNumber()
    {
        return GameConfiguration.GetNowUnLockStar();
    }
}
