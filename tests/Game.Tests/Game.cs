// Test helper: starts the game as the player does and reads what the screens show
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static void Start(string scene = "Cover")
    {
        Program.Start(scene);
    }

    public static void Do(params string[] args)
    {
        foreach (string arg in args)
        {
            Program.Do(arg);
        }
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
