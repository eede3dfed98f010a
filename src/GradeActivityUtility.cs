/// <summary>
/// Reward checks of the grade activity, on LocalPlayerDatabase.GradeActivityInfo.
/// </summary>
public static class GradeActivityUtility
{
    /// <summary>
    /// False when the info, or its list of daily rewards not yet received, is null or empty; any
    /// entry at all counts as a reward to claim.
    /// </summary>
    public static bool CanReceivedDailyRewards()
    {
        var info = LocalPlayerDatabase.GradeActivityInfo;
        return info != null && info.notYetReceiveDailyRewards != null && info.notYetReceiveDailyRewards.Length > 0;
    }

    /// <summary>
    /// Same rule, on the accumulate list.
    /// </summary>
    public static bool CanReceivedAccumulateRewards()
    {
        var info = LocalPlayerDatabase.GradeActivityInfo;
        return info != null && info.notYetReceiveAccumulateRewards != null && info.notYetReceiveAccumulateRewards.Length > 0;
    }
}
