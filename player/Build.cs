// Host part (player): small helpers the scene builders use to make objects as a Unity scene would hold them
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

static class Build
{
    // where a hidden panel waits, out of a person's reach (Program presses only what is on the screen)
    public static readonly Vector2 OffScreen = new Vector2(0, -20000);

    public static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Go(name, parent).AddComponent<T>();
    }

    public static Text Text(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Image Image(string name, Transform parent)
    {
        return Add<Image>(name, parent);
    }

    public static Button Button(string name, Transform parent, UnityAction onClick)
    {
        GameObject go = Go(name, parent);
        go.AddComponent<Image>();
        Button b = go.AddComponent<Button>();
        b.onClick.AddListener(onClick);
        return b;
    }

    public static UITween Tween(string name, Transform parent, UITween.TweenState state = UITween.TweenState.Hide)
    {
        UITween t = Add<UITween>(name, parent);
        t.tweenName = name;
        t.state = state;
        t.hidePosition = OffScreen;
        return t;
    }

    // a second tween under a name the game moves, for what that move takes away: on the screen while the tween
    // hides, out of reach while it shows or stands at its target
    public static UITween Away(string name, Transform parent)
    {
        UITween t = Tween(name, parent);
        t.hidePosition = Vector2.zero;
        t.showPosition = t.targetPosition = OffScreen;
        return t;
    }

    public static GameObject Canvas(string name = "Canvas")
    {
        GameObject canvas = Go(name);
        Go("FWindow", canvas.transform);
        return canvas;
    }
}
