// Host part (player): starts the game as Unity would (Cover first), presses the buttons named on the command line and prints what happens
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;
using EnhancedUI.EnhancedScroller;
using CnControls;
using Object = UnityEngine.Object;

public static class Program
{
    static Dictionary<string, UITween.TweenState> tweens = new Dictionary<string, UITween.TweenState>();
    static int coins = -1;
    static InfoWindowsCtrl dialog;
    static string scene;

    public static int Main(string[] args)
    {
        Host.output = Console.WriteLine;
        Start("Cover");
        foreach (string arg in args)
        {
            Host.Print("> " + arg);
            Do(arg);
        }
        return 0;
    }

    public static void Start(string firstScene)
    {
        Host.Reset();
        Scenes.Register();
        Host.LoadScene(firstScene);
        Play(3);
    }

    public static void Play(float seconds)
    {
        for (int i = Host.Frames(seconds); i > 0; i--)
        {
            Host.Step();
            Watch();
        }
    }

    public static void Do(string arg)
    {
        string[] parts = arg.Split(':');
        switch (parts[0])
        {
            case "wait":
                Play(Number(parts[1]));
                return;
            case "hold":
                string[] axis = parts[1].Split('=');
                DpadAxis pad = Reach<DpadAxis>(p => p.AxisName == axis[0], arg);
                if (pad != null)
                {
                    pad.LastFingerId = 0;
                    CrossPlatformInputManager.SetAxis(axis[0], Number(axis[1]));
                }
                Play(Number(parts[2]));
                if (pad != null)
                {
                    pad.TryRelease(0);
                }
                return;
            case "drag":
                string[] drag = parts[1].Split('=');
                EnhancedScroller scroller = Reach<EnhancedScroller>(s => s.name == drag[0], arg);
                if (scroller != null)
                {
                    scroller.EndDragAt(int.Parse(drag[1]));
                }
                break;
            case "tap":
                MonoBehaviour tapped = Reach<MonoBehaviour>(m => m.name == parts[1] && m is IPointerDownHandler, arg);
                if (tapped != null)
                {
                    ((IPointerDownHandler)tapped).OnPointerDown(new PointerEventData(null));
                }
                break;
            default:
                Press(arg);
                break;
        }
        Play(3);
    }

    // presses the button named `Name` or `Name:N` if a person can reach it
    public static void Press(string arg)
    {
        string[] parts = arg.Split(':');
        int nth = parts.Length > 1 ? int.Parse(parts[1]) : 1;
        Button button = Reach<Button>(b => b.name == parts[0] && b.interactable && --nth == 0, arg);
        if (button != null)
        {
            button.onClick.Invoke();
        }
    }

    // a person reaches only what is on the screen (hidden panels are parked far below it) and, while a panel
    // covers the screen, only what is inside the topmost one
    static T Reach<T>(Predicate<T> wanted, string arg) where T : Component
    {
        ScreenCover cover = Array.FindLast(Object.FindObjectsOfType<ScreenCover>(), OnScreen);
        foreach (T c in Object.FindObjectsOfType<T>())
        {
            if (Reachable(c, cover) && wanted(c))
            {
                return c;
            }
        }
        List<string> buttons = new List<string>();
        foreach (Button b in Object.FindObjectsOfType<Button>())
        {
            if (Reachable(b, cover))
            {
                buttons.Add(b.name);
            }
        }
        Host.Print("out of reach: " + arg + "; buttons on the screen: " + string.Join(", ", buttons));
        return null;
    }

    static bool Reachable(Component c, ScreenCover cover)
    {
        return OnScreen(c) && (cover == null || Inside(c.transform, cover.transform));
    }

    static bool OnScreen(Component c)
    {
        return c.transform.position.y > -10000;
    }

    static bool Inside(Transform t, Transform panel)
    {
        return t == panel || (t.parent != null && Inside(t.parent, panel));
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Watch()
    {
        if (scene != Application.loadedLevelName)
        {
            scene = Application.loadedLevelName;
            tweens.Clear();
        }
        foreach (UITween tween in Object.FindObjectsOfType<UITween>())
        {
            if (string.IsNullOrEmpty(tween.tweenName))
            {
                continue;
            }
            UITween.TweenState old;
            bool known = tweens.TryGetValue(tween.tweenName, out old);
            if (known ? old != tween.state : tween.state != UITween.TweenState.Hide)
            {
                Host.Print("tween: " + tween.tweenName + " " + tween.state);
            }
            tweens[tween.tweenName] = tween.state;
        }
        InfoWindowsCtrl shown = Object.FindObjectOfType<InfoWindowsCtrl>();
        if (shown != null && shown != dialog)
        {
            Host.Print("dialog: " + shown.info.text.Replace("\n", " / "));
        }
        dialog = shown;
        if (Object.FindObjectOfType<global::Main>() != null && global::Main.Sington().GetUserData().money != coins)
        {
            coins = global::Main.Sington().GetUserData().money;
            Host.Print("coins: " + coins);
        }
    }
}

// Host part (player): marks a panel that covers the screen while it shows (a Unity panel's full-screen raycast target)
public class ScreenCover : MonoBehaviour
{
}
