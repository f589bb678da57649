// Plain stand-in for Google Analytics V4: keeps and prints the events it is given, sends nothing
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4
{
    static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();
    public readonly List<string> events = new List<string>();

    static GoogleAnalyticsV4()
    {
        Host.reset += instance.events.Clear;
    }

    public static GoogleAnalyticsV4 getInstance()
    {
        return instance;
    }

    public void LogEvent(string category, string action, string label, long value)
    {
        string e = category + " / " + action + " / " + label + " / " + value;
        events.Add(e);
        Host.Print("analytics: " + e);
    }
}
