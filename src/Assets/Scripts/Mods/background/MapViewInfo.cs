using UnityEngine;
using UnityEngine.UI;

public class MapViewInfo : MonoBehaviour
{
    public Image view;
    public Text mapName;
    public GameObject lockObj;

    public void Show(Sprite sprite, string name, bool locked)
    {
        view.sprite = sprite;
        mapName.text = name;
        lockObj.SetActive(locked);
    }
}
