// Stand-in for the platform utility (the store's rating prompt): no store to prompt for.
public static class PlatformUtility
{
    public static void SetIosStoreStar()
    {
    }
}
