using SA.iOS.UserNotifications;
using SA.iOS.Foundation;
using SA.Foundation.Templates;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Schedules each configured reminder once and records its progress in PlayerPrefs and the cloud
/// under the notification ID. Its event is invoked at a later launch once the saved callback date
/// has passed.
/// </summary>
public class NotificationHandler : MonoBehaviour
{
    [Serializable]
    public class NotificationSettings
    {
        /// <summary>
        /// The ID is the PlayerPrefs key for the whole lifecycle, so changing it on a serialized
        /// entry makes that notification count as new and be scheduled again.
        /// </summary>
        public string ID = Guid.NewGuid().ToString();
        public string Title;
        public string Body;
        [Header("Define time delay before showing notification")]
        public int Day;
        public int Hour;
        public int Minute;
        public bool Repeat;
        public UnityEvent NotificationEvent;

        //These values can be used for checking when notifications will be played if app is closed
        //since a 0,00 DateTime cannot be serialized
        public int CallBackDay;
        public int CallBackHour;
        public int CallBackMinute;

    }

    public List<NotificationSettings> Notifications;
    private const string notificationDeliveredSave = "Delivered"; 
    private const string notificationScheduledSave = "Scheduled"; 

    private void Start()
    {
        Debug.Log("[NotificationHandler] Start");

        InitiateNotifications();
    }

    /// <summary>
    /// Create notification or check their delivery
    /// </summary>
    public void InitiateNotifications()
    {
        // Each ID moves one way only: no value, then "Scheduled", then "Delivered". A delivered
        // entry is never scheduled again.
        foreach(var notification in Notifications)
        {
            //Check if notification has BEEN SCHEDULED. If true, check delivery
            if (PlayerPrefs.GetString(notification.ID)== notificationScheduledSave)
            {
                CheckDelivery(notification);
            }
            //Check if notification has BEEN DELIVERED
            else if (PlayerPrefs.GetString(notification.ID) == notificationDeliveredSave)
            {
                Debug.Log("[NotificationHandler] notification has been delivered: " + notification.ID);
            }
            //Notification is NEW 
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                CreateNotificationIOS(notification, true);
            }
            else
            {
                CreateNotificationAndroid(notification,true);
            }
        }
    }
    /// <summary>
    /// Check if notification should be delivered based current time, otherwise wait
    /// </summary>
    public void CheckDelivery(NotificationSettings notification)
    {
        // The saved date was written with the "g" format under the current culture. Parsing it
        // under another culture may read the day and month the other way round or throw.
        var datestring = PlayerPrefs.GetString(notification.ID + "Date");
        var dateToCheck = DateTime.Parse(datestring);
        // Local times are compared. "g" holds no seconds, so delivery can come up to a minute
        // early.
        if(dateToCheck < DateTime.Now)
        {
            DeliverNotification(notification);
        }
    }
    /// <summary>
    /// Marks notification as delivered and invokes UnityEvent
    /// </summary>
    public void DeliverNotification(NotificationSettings notification)
    {
        Debug.Log("[NotificationHandler] Invoked notification: " + notification.ID);

        // The event runs before the state is saved, so an exception thrown by a listener leaves
        // the entry "Scheduled" and it fires again at the next launch.
        notification.NotificationEvent.Invoke();

        SocialPlatformsManager.Instance.AddPrefToCloud(notification.ID, CloudPrefType.String, notificationDeliveredSave);
        PlayerPrefs.SetString(notification.ID, notificationDeliveredSave);
        PlayerPrefs.Save();
    }
    public void CreateNotificationIOS(NotificationSettings notificationSetting, bool sound)
    {
        Debug.Log("[NotificationHandler] Created notification: " + notificationSetting.ID);

        //Create content of notification
        var content = new ISN_UNNotificationContent();
        content.Title = notificationSetting.Title;
        content.Body = notificationSetting.Body;
        // With sound false the Sound is set to null, which gives a silent notification.
        if (sound)
        {
            content.Sound = ISN_UNNotificationSound.DefaultSound;
        }
        else
        {
            content.Sound = null;
        }

        //Create time trigger
        // Day, Hour and Minute are a delay, but a calendar trigger matches a date: it gets the due date.
        DateTime dueDate = GetCallbackDate(notificationSetting);
        ISN_UNCalendarNotificationTrigger trigger = new ISN_UNCalendarNotificationTrigger(new ISN_NSDateComponents()
        {
            Day = dueDate.Day,
            Hour = dueDate.Hour,
            Minute = dueDate.Minute
        },
        notificationSetting.Repeat);

        //Create request id
        ISN_UNNotificationRequest request = new ISN_UNNotificationRequest(notificationSetting.ID, content, trigger);
        // The entry is marked as scheduled only from the success callback. After a failure it
        // stays new and is retried at the next launch.
        ISN_UNUserNotificationCenter.AddNotificationRequest(request, (result) =>
        {
            if (result.IsSucceeded)
            {
                ScheduleNotification(notificationSetting);
            }
            else
            {
                Debug.Log("Notification Request Failed.");
                Debug.Log("Error: " + result.Error.Message);
            }
        });
    }

    public void CreateNotificationAndroid(NotificationSettings notificationSetting, bool sound)
    {
        // Day, Hour and Minute are used as a relative delay here. For example, 1, 2, 30 gives a
        // delay of one day, two hours and thirty minutes.
        TimeSpan delay = new TimeSpan(notificationSetting.Day, notificationSetting.Hour, notificationSetting.Minute,0);
        Debug.Log("[NotificationHandler] Android notification delay = " + delay);

        var notification = new Assets.SimpleAndroidNotifications.Data.NotificationParams
        {
            Id = Assets.SimpleAndroidNotifications.Helpers.NotificationIdHandler.GetNotificationId(),
            Delay = delay,
            Title = notificationSetting.Title,
            Message = notificationSetting.Body,
            Sound = sound,
            Vibrate = true,

            SmallIcon = Assets.SimpleAndroidNotifications.Enums.NotificationIcon.Heart,
            SmallIconColor = new Color(0.0f, 0.5f, 0.0f),
            LargeIcon = "app_icon",

            ExecuteMode = Assets.SimpleAndroidNotifications.Enums.NotificationExecuteMode.Exact, 
            Importance = Assets.SimpleAndroidNotifications.Enums.NotificationImportance.Max,
            CallbackData = notificationSetting.ID,
            
        };

        //Schedule notification channel
        Assets.SimpleAndroidNotifications.NotificationManager.SendCustom(notification);

        // The entry is marked as scheduled right after SendCustom, without waiting for any
        // confirmation.
        ScheduleNotification(notificationSetting);
    }
    /// <summary>
    /// Mark notification as scheduled in prefs, in case app is closed and notification is not played.
    /// </summary>
    public void ScheduleNotification(NotificationSettings notificationSetting)
    {
        Debug.Log("[NotificationHandler] SendCustom with id " + notificationSetting.ID);

        //Mark as scheduled and save call back date in order to be able to deliver at next launch.
        var callBackDate = GetCallbackDate(notificationSetting);
        // Sets the state to "Scheduled" and stores the due date, so an app that was closed can
        // still deliver at its next launch.
        var cbDateString = callBackDate.ToString("g"); // "g" for general format since serializing values cannot cotain illegal xml characters

        //Save to cloud
        SocialPlatformsManager.Instance.AddPrefToCloud(notificationSetting.ID + "Date", CloudPrefType.String, cbDateString);
        SocialPlatformsManager.Instance.AddPrefToCloud(notificationSetting.ID, CloudPrefType.String, notificationScheduledSave);

        //Also save to player prefs for local stuff
        PlayerPrefs.SetString(notificationSetting.ID + "Date", cbDateString);
        PlayerPrefs.SetString(notificationSetting.ID, notificationScheduledSave);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Returns now plus the configured delay and also stores its day, hour and minute on the
    /// settings. For example, 10:50 plus 0 days, 0 hours, 20 minutes gives 11:10.
    /// </summary>
    public DateTime GetCallbackDate(NotificationSettings notification)
    {
        //Get calbback DateTime in order to be able to deliver at next launch.
        TimeSpan ts = new TimeSpan(notification.Day, notification.Hour, notification.Minute, 0);
        var dt = DateTime.Now + ts;

        notification.CallBackDay = dt.Day;
        notification.CallBackHour = dt.Hour;
        notification.CallBackMinute = dt.Minute;

        return dt;
    }
    public NotificationSettings GetNotificationSettingsFromID(string id)
    {
        foreach(NotificationSettings nSetting in Notifications)
        {
            if (nSetting.ID == id)
            {
                return nSetting;
            }
        }
        // Returns null when no entry has the given ID.
        return null;
    }
}
