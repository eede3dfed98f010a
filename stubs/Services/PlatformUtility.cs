// Stand-in for the platform utility (the store's rating prompt): counts the prompts shown.
public static class PlatformUtility
{
    public static int StoreStarPrompts;

    public static void SetIosStoreStar()
    {
        StoreStarPrompts++;
    }
}
