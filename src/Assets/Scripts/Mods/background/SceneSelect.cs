/*
 * Builds the map selection screen. Start creates one list item per SceneData key, loads each
 * SceneButton by index, subscribes to FreashInfo and broadcasts FreashSceneChoose so the selected
 * button announces itself. FreashInfo records that button and shows its info text.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SceneSelect : MonoBehaviour {

    public LevelListMaker sceneCreator;

    public SceneButton nowButton;
    public Text info;

	void Start () {
        List<string> keysList = Main.Sington().GetKeysBySchema("SceneData");

        List<GameObject> sceneList = sceneCreator.MakeList(keysList.Count);

        for (int i = 0; i < sceneList.Count; i++)
        {
            sceneList[i].GetComponent<SceneButton>().LoadData(keysList[i]);
        }

        // Subscribing before the broadcast lets the FreashInfo reply from the selected button
        // reach this component.
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashInfo");
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
    }

    void FreashInfo(NotificationCenter.Notification note)
    {
        nowButton = note.sender.gameObject.GetComponent<SceneButton>();
        info.text = note.sender.gameObject.GetComponent<SceneButton>().data.info;
    }

    public void Sake()
    {
        nowButton.GetComponent<UnlockAnimate>().shake();
    }

    public void OnBack()
    {
        ChangeScene.StartChange("Cover", 2);
    }

    public void OnNext()
    {
        Loading.LoadScene("Garage", "Loading");
    }

}
