using UnityEngine;
using UnityEngine.UI;

public class ThreeStateButton : MonoBehaviour
{
    public Button _button;
    public GameObject normal;
    public GameObject choosed;

    public void SetChoosed(bool isChoosed)
    {
        normal.SetActive(!isChoosed);
        choosed.SetActive(isChoosed);
    }
}
