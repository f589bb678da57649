// Replacement for eeGames Widget: a stack of opened widgets (panels)
using System.Collections.Generic;
using UnityEngine;

namespace eeGames.Widget
{
    public enum WidgetName { ShopPanle }

    public class WidgetManager
    {
        public static WidgetManager Instance = new WidgetManager();
        readonly List<WidgetName> stack = new List<WidgetName>();

        static WidgetManager()
        {
            Host.reset += () => Instance = new WidgetManager();
        }

        public int nowStackSize { get { return stack.Count; } }

        public void Push(WidgetName name, bool flag1, bool flag2, bool flag3, bool flag4)
        {
            stack.Add(name);
            Host.Print("widget: " + name);
        }
    }
}

// global: SRResources names it without importing eeGames.Widget
public class WidgetDatabase : ScriptableObject { }
