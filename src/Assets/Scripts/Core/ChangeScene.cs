using UnityEngine;
using DG.Tweening;

public static class ChangeScene
{
    // the screen fades out for half the time, then the scene loads
    public static void StartChange(string scene, float time)
    {
        DOTween.Kill("ChangeScene");
        DOVirtual.DelayedCall(time * 0.5f, () => Application.LoadLevel(scene), true).SetId("ChangeScene");
    }
}
