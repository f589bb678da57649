using UnityEngine;

public class Loading : MonoBehaviour
{
    static string target;

    public float delay = 0.5f;

    public static void LoadScene(string scene, string loadingScene)
    {
        DG.Tweening.DOTween.Kill("ChangeScene");
        target = scene;
        Application.LoadLevel(loadingScene);
    }

    void Start()
    {
        Invoke("LoadTarget", delay);
    }

    void LoadTarget()
    {
        Application.LoadLevel(target);
    }
}
