// Stand-in for the device's local notifications: records what is scheduled; a new schedule of an id replaces the old one.
using System.Collections.Generic;

public class UnityLocalNotification
{
    public class Notification
    {
        public int id;
        public int delaySeconds;
        public string title;
        public string message;
        public int repeatInterval;
    }

    public static readonly UnityLocalNotification Instance = new UnityLocalNotification();

    public readonly Dictionary<int, Notification> Scheduled = new Dictionary<int, Notification>();

    public void SendNotification(int id, int delaySeconds, string title, string message, int repeatInterval)
    {
        Scheduled[id] = new Notification { id = id, delaySeconds = delaySeconds, title = title, message = message, repeatInterval = repeatInterval };
    }
}
