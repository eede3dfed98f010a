/// <summary>
/// Store constants: SkinInfo.IsCanShow values, and the duration of a store entry sold forever.
/// </summary>
public static class StoreData
{
    public const int IsCanShowFalse = 0;
    public const int IsCanShowTrue = 1;
    // The expiredTime of a store entry that is bought forever (-1 means no end, as elsewhere).
    public const int BuyForeverSec = -1;

    // StoreData keeps no state of its own: nothing to drop.
    public static void Reset()
    {
    }
}
