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
        for (float t = 0; t < seconds; t += Host.frameTime)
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
                DpadAxis pad = Array.Find(Object.FindObjectsOfType<DpadAxis>(), p => p.AxisName == axis[0] && OnScreen(p));
                if (pad == null)
                {
                    Host.Print("no " + axis[0] + " control on the screen");
                    Play(Number(parts[2]));
                    return;
                }
                pad.LastFingerId = 0;
                CrossPlatformInputManager.SetAxis(axis[0], Number(axis[1]));
                Play(Number(parts[2]));
                pad.TryRelease(0);
                return;
            case "drag":
                string[] drag = parts[1].Split('=');
                GameObject.Find(drag[0]).GetComponent<EnhancedScroller>().EndDragAt(int.Parse(drag[1]));
                break;
            case "tap":
                foreach (IPointerDownHandler handler in GameObject.Find(parts[1]).GetComponents<IPointerDownHandler>())
                {
                    handler.OnPointerDown(new PointerEventData(null));
                }
                break;
            default:
                Press(parts[0], parts.Length > 1 ? int.Parse(parts[1]) : 1);
                break;
        }
        Play(3);
    }

    // a person presses what is on the screen: buttons parked far off it, or in a hidden panel, are out of reach
    static void Press(string name, int nth)
    {
        List<string> names = new List<string>();
        foreach (Button button in Object.FindObjectsOfType<Button>())
        {
            if (!OnScreen(button))
            {
                continue;
            }
            names.Add(button.name);
            if (button.name == name && button.interactable && --nth == 0)
            {
                button.onClick.Invoke();
                return;
            }
        }
        Host.Print("no button " + name + " here; buttons: " + string.Join(", ", names));
    }

    static bool OnScreen(Component c)
    {
        return c.transform.position.y > -10000;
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
