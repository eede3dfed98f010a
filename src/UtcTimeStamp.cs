using System;
using System.Globalization;

/// <summary>
/// Unix time in whole seconds (UTC). Now is the server's clock: login sets it from the server's
/// time stamp, and it runs on with the device clock from there. LocalNow is the device clock alone.
/// </summary>
public static class UtcTimeStamp
{
    static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    // Server time less device time, in seconds.
    static int s_ServerOffset;

    public static int Now
    {
        get { return LocalNow() + s_ServerOffset; }
        set { s_ServerOffset = value - LocalNow(); }
    }

    public static DateTime NowDateTime
    {
        get { return GetDate(Now); }
    }

    public static int LocalNow()
    {
        return (int)(DateTime.UtcNow - Epoch).TotalSeconds;
    }

    /// <summary>
    /// The UTC date of a time stamp, moved by offsetSeconds (-18000 gives the time at UTC-5).
    /// </summary>
    public static DateTime GetDate(int timestamp, int offsetSeconds = 0)
    {
        return Epoch.AddSeconds((long)timestamp + offsetSeconds);
    }

    /// <summary>
    /// The time stamp of a UTC date, moved by offsetSeconds the same way GetDate moves it.
    /// </summary>
    public static int GetTimestamp(DateTime date, int offsetSeconds)
    {
        return (int)(date - Epoch).TotalSeconds + offsetSeconds;
    }

    /// <summary>
    /// True when the two time stamps fall in different months (UTC).
    /// </summary>
    public static bool IsCrossMonth(int timestamp1, int timestamp2)
    {
        DateTime a = GetDate(timestamp1);
        DateTime b = GetDate(timestamp2);
        return a.Year != b.Year || a.Month != b.Month;
    }

    /// <summary>
    /// Reads text in the exact format as a UTC date. A format without a date gives that time of
    /// today (by NowDateTime).
    /// </summary>
    public static bool TryParseDateTime(string text, out DateTime date, string format)
    {
        const DateTimeStyles styles = DateTimeStyles.NoCurrentDateDefault | DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal;
        if (!DateTime.TryParseExact(text, format, CultureInfo.InvariantCulture, styles, out date))
            return false;
        if (date.Date == DateTime.MinValue.Date)
            date = NowDateTime.Date + date.TimeOfDay;
        return true;
    }
}
