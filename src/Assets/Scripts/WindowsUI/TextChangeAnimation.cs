using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TextChangeAnimation : MonoBehaviour
{
    public float duration = 0.3f;

    float value;
    Text text;

    public void ChangeNum(int num)
    {
        if (text == null)
        {
            text = GetComponent<Text>();
            float.TryParse(text.text, out value);
        }
        DOTween.Kill(this);
        DOTween.To(() => value, x => { value = x; text.text = string.Empty + Mathf.RoundToInt(x); }, num, duration).SetId(this).SetUpdate(true);
    }
}
