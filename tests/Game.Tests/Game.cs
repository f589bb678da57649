// Test helper: starts the game as the player does and reads what the screens show
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    // what the engine logs when game code throws (Unity logs it and goes on), and presses the screen did not offer
    public static List<string> Problems = new List<string>();

    public static void Start(string scene = "Cover")
    {
        Problems.Clear();
        Host.output = line => { if (line.StartsWith("exception:") || line.StartsWith("out of reach:")) Problems.Add(line); };
        Program.Start(scene);
    }

    public static void Do(params string[] args)
    {
        foreach (string arg in args)
        {
            Program.Do(arg);
            Assert.Empty(Problems);
        }
    }

    // a press right after the last one, without the three seconds the player lets pass
    public static void Press(string button)
    {
        Program.Press(button);
        Host.Step();
        Assert.Empty(Problems);
    }

    public static void OutOfReach(string arg)
    {
        Program.Do(arg);
        Assert.Single(Problems, p => p.StartsWith("out of reach: " + arg + ";"));
        Problems.Clear();
    }

    public static UITween.TweenState Tween(string name)
    {
        return Object.FindObjectsOfType<UITween>().First(t => t.tweenName == name).state;
    }

    public static int Money
    {
        get { return Main.Sington().GetUserData().money; }
        set { Main.Sington().GetUserData().money = value; }
    }
}
