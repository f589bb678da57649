public static class GameConfiguration
{
    public static int NeedUnlockStar = 30;

    public static int GetNowUnLockStar()
    {
        return Main.Sington().GetUserData().nowStars;
    }
}
