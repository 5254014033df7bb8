// Stand-in for the Android local-notification plug-in: there is no Android device here, so a
// scheduled notification is logged and kept.
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.SimpleAndroidNotifications.Data;
using Assets.SimpleAndroidNotifications.Enums;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications.Enums
{
    public enum NotificationIcon { Heart }
    public enum NotificationExecuteMode { Exact }
    public enum NotificationImportance { Max }
}

namespace Assets.SimpleAndroidNotifications.Data
{
    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public bool Sound;
        public bool Vibrate;
        public NotificationIcon SmallIcon;
        public Color SmallIconColor;
        public string LargeIcon;
        public NotificationExecuteMode ExecuteMode;
        public NotificationImportance Importance;
        public string CallbackData;
    }
}

namespace Assets.SimpleAndroidNotifications.Helpers
{
    public static class NotificationIdHandler
    {
        public static int GetNotificationId()
        {
            return NotificationManager.s_scheduled.Select(n => n.Id).DefaultIfEmpty(0).Max() + 1;
        }
    }
}

namespace Assets.SimpleAndroidNotifications
{
    public static class NotificationManager
    {
        internal static readonly List<NotificationParams> s_scheduled = new List<NotificationParams>();

        public static IReadOnlyList<NotificationParams> Scheduled { get { return s_scheduled; } }

        /// <summary>
        /// Only logs and records the parameters, and no notification appears, unlike the device
        /// plug-in, which schedules one with the system after Delay.
        /// </summary>
        public static void SendCustom(NotificationParams notificationParams)
        {
            Debug.Log("[Android] Notification " + notificationParams.Id + " \"" + notificationParams.Title + "\" in " + notificationParams.Delay);
            s_scheduled.Add(notificationParams);
        }
    }
}
