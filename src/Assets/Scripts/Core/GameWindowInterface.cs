using eeGames.Widget;

public enum GameWindow
{
    Shop
}

public static class GameWindowInterface
{
    public static void OpenWindow(GameWindow window)
    {
        if (window == GameWindow.Shop)
        {
            WidgetManager.Instance.Push(WidgetName.ShopPanle, true, false, false, false);
        }
    }
}
