/// <summary>
/// The texts the client shows. Format placeholders are filled by the callers' string.Format.
/// </summary>
public static class Localization
{
    #region Message boxes
    public static string MsgBoxTitle = "Notice";
    public static string MsgBoxOK = "OK";
    public static string MsgBoxCancel = "Cancel";
    public static string MsgBoxRetry = "Retry";
    // {0}: the download size in MB.
    public static string MsgBoxDownloadConfirm = "An update of {0:F1} MB is available. Download it now?";
    // {0}: what went wrong.
    public static string MsgBoxHttpError = "Connection failed: {0}";
    public static string ErrorNetwork = "Network error. Please check your connection.";
    public static string TryLoginLater = "Login failed. Please try again later.";
    public static string LoginFBerror = "Facebook login failed.";
    #endregion

    #region Download
    public static string DownloadComplete = "Download complete";
    // {0}: MB downloaded, {1}: MB in all.
    public static string DownloadProgressFormat = "Downloading {0:F1} MB / {1:F1} MB";
    #endregion

    #region Tips
    public static string ChangeSuccess = "Changed successfully";
    public static string MatchNotOpen = "The match is not open.";
    // {0}: the first day of the match, {1}: the daily opening time.
    public static string MatchDateTooEarly = "The match opens on {0:yyyy-MM-dd}, daily from {1:HH:mm}.";
    // {0}: today's opening time.
    public static string MatchHourTooEarly = "The match opens at {0:HH:mm}.";
    public static string MatchHourTooLate = "The match is closed for today.";
    public static string MatchEnd = "The match has ended.";
    #endregion

    #region Words
    // Stripped from area names.
    public static string Province = " Province";
    public static string City = " City";
    // Follow a number of time left.
    public static string AdornmentYear = " years";
    public static string AdornmentMonth = " months";
    public static string AdornmentDay = " days";
    public static string AdornmentHour = " hours";
    public static string AdornmentMinute = " minutes";
    #endregion
}
