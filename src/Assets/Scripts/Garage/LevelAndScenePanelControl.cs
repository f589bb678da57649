using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class LevelAndScenePanelControl : MonoBehaviour
{
    public static LevelAndScenePanelControl instance;
    public Text levelText;
    public Text sceneText;

    void Awake()
    {
        instance = this;
    }

    public void Show()
    {
        GDESceneDataData scene;
        Main.Sington().GetGameDate().TryGetCustom(Main.Sington().GetUserData().nowScene, out scene);
        levelText.text = "LEVEL " + Main.Sington().GetUserData().nowlevel;
        sceneText.text = scene.sceneShowName.ToUpper();
        UITween.ShowTween("LevelAndScenePanel");
    }

    public void OnStartLevel()
    {
        PlayerPrefs.SetInt("FristTime", 1);
        Loading.LoadScene("ingame", "Loading");
    }

    public void OnClose()
    {
        UITween.HideTween("LevelAndScenePanel");
    }
}
