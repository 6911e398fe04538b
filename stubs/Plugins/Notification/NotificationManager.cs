// Stand-in for the local notification plugin's Java side (jp.clinks.lib.notification, which NativeAttachManager reaches
// through AndroidJavaObject/AndroidJavaClass): no notification is shown on this machine. It prints what it is handed:
// a reminder sent (its id, text and the seconds until it shows) and one cancelled (its id).
using UnityEngine;

namespace jp.clinks.lib.notification
{
    public class NotificationData
    {
        public readonly int id;
        public readonly string text;
        public readonly int seconds;

        public NotificationData(int id, string text, int seconds)
        {
            this.id = id;
            this.text = text;
            this.seconds = seconds;
        }
    }

    public static class NotificationManager
    {
        public static void send(NotificationData data) => Debug.Log("[notification] send " + data.id + ": " + data.text + " in " + data.seconds + " s");

        public static void cancel(int id) => Debug.Log("[notification] cancel " + id);
    }
}
