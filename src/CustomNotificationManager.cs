/// <summary>
/// The client's own local notifications (the NotificationLocal table), beside the server's
/// Settings.notifications that LocalPlayerDatabase.RegisterNotifications registers.
/// </summary>
public static class CustomNotificationManager
{
    // The same id replaces the earlier one, so the reminders count from the latest login.
    public static void TryRegisterNotificationForLogin()
    {
        foreach (var row in LocalResources.NotificationLocalTable)
        {
            if (row.RepeatInterval > 0)
                UnityLocalNotification.Instance.SendNotification(row.Id, row.RepeatInterval, row.Title, row.Desc, row.RepeatInterval);
        }
    }
}
