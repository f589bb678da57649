using UnityEngine;
using UnityEngine.UI;

public class TwoStateButton : MonoBehaviour
{
    public string buttonName;
    public Image image;
    public Color normalColor = Color.white;
    public Color selectColor = Color.green;

    public void ChangeToNormal()
    {
        image.color = normalColor;
    }

    public void ChangeToSelect()
    {
        image.color = selectColor;
    }
}
