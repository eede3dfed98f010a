/// <summary>
/// Clothes owned by the player and the new-cloth marks of the wardrobe.
/// </summary>
public static class ClothManager
{
    public static bool IsClothOwned(int clothId)
    {
        var player = LocalPlayerDatabase.PlayerInfo;
        return player != null && player.clothOwned != null && System.Array.IndexOf(player.clothOwned, clothId) >= 0;
    }

    /// <summary>
    /// Clears the new mark on the server; the local list drops it when the server has answered.
    /// </summary>
    public static void ClearNewCloth(int clothId)
    {
        var req = new GameMessages.HttpRequestClearWardrobeNewObtain();
        req.newCloth = clothId;
        GameHttpManager.Inst.SendNoWait<GameMessages.HttpResponseBase>(req, response =>
        {
            if (LocalPlayerDatabase.GarderobeNewObtain != null)
                ArrayUtility.Remove(ref LocalPlayerDatabase.GarderobeNewObtain.newCloth, clothId);
        });
    }
}
