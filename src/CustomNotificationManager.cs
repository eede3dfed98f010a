/// <summary>
/// The client's own local notifications (the NotificationLocal table), beside the server's
/// Settings.notifications that LocalPlayerDatabase.RegisterNotifications registers.
/// </summary>
public static class CustomNotificationManager
{
    /// <summary>
    /// At each login, every reminder row is registered again to fire RepeatInterval seconds from
    /// now and then every RepeatInterval; the same id replaces the earlier one, so the reminders
    /// count from the latest login. Rows without an interval are skipped.
    /// </summary>
    public static void TryRegisterNotificationForLogin()
    {
        foreach (var row in LocalResources.NotificationLocalTable)
        {
            if (row.RepeatInterval > 0)
                UnityLocalNotification.Instance.SendNotification(row.Id, row.RepeatInterval, row.Title, row.Desc, row.RepeatInterval);
        }
    }
}
