/// <summary>
/// Writes values that arrive outside a player's public info into that info.
/// </summary>
public static class LocalDataCenter
{
    public static void SetParam(GameMessages.PlayerPublicInfo info, GameMessages.PublicParamType type, int value)
    {
        if (info == null)
            return;
        switch (type)
        {
            case GameMessages.PublicParamType.DressLevel:
                info.dressLevel = value;
                break;
            case GameMessages.PublicParamType.DressRank:
                info.dressRank = value;
                break;
        }
    }
}
