/*
 * Checks reminder scheduling and delivery across simulated launches that share saved data. Launch
 * builds a handler with two reminders, one for day 0 and one for day 1, whose events increment
 * m_fired, then enables it and runs a frame. Relaunch resets the engine host over the same data
 * path, so values saved in PlayerPrefs carry over into the next Launch.
 */
using System.Linq;
using Assets.SimpleAndroidNotifications;
using SA.iOS.Foundation;
using SA.iOS.UserNotifications;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class NotificationTests : EngineTest
{
    const string Soon = "reminder-soon";
    const string Tomorrow = "reminder-tomorrow";
    /// <summary>
    /// Shared by the listeners of both reminders, so it counts every delivery across all launches
    /// in one test.
    /// </summary>
    int m_fired;

    NotificationHandler Launch()
    {
        GameObject go = Make("Notifications", active: false);
        go.AddComponent<SocialPlatformsManager>();
        NotificationHandler handler = go.AddComponent<NotificationHandler>();
        foreach (string id in new[] { Soon, Tomorrow })
        {
            NotificationHandler.NotificationSettings settings = new NotificationHandler.NotificationSettings
            {
                ID = id,
                Title = id,
                Day = id == Tomorrow ? 1 : 0,
                NotificationEvent = new UnityEvent()
            };
            settings.NotificationEvent.AddListener(() => m_fired++);
            handler.Notifications.Add(settings);
        }
        go.SetActive(true);
        Run(1);
        return handler;
    }

    [Fact]
    public void RemindersAreScheduledThenDeliveredOnceDueAtALaterLaunch()
    {
        Launch();
        // On the first launch both reminders are scheduled with the Android manager and stored as
        // "Scheduled". Tomorrow's reminder is also written to the cloud with a non-empty date, and
        // nothing has fired yet.
        Assert.Equal(2, NotificationManager.Scheduled.Count);
        Assert.Equal("Scheduled", PlayerPrefs.GetString(Soon));
        Assert.Equal("Scheduled", PlatformCloud.Values[Tomorrow]);
        Assert.NotEqual("", PlatformCloud.Values[Tomorrow + "Date"]);
        Assert.Equal(0, m_fired);

        // On the second launch only the day 0 reminder is due, so it fires once and becomes
        // "Delivered", while the day 1 reminder stays "Scheduled".
        Relaunch();
        Launch();
        Assert.Equal(1, m_fired);
        Assert.Equal("Delivered", PlayerPrefs.GetString(Soon));
        Assert.Equal("Scheduled", PlayerPrefs.GetString(Tomorrow));
        Assert.Empty(NotificationManager.Scheduled);

        // A delivered reminder does not fire again on a third launch.
        Relaunch();
        Launch();
        Assert.Equal(1, m_fired);
    }

    [Fact]
    public void IOSRemindersGoToTheIOSCenterAtTheirDueTimeAndAreRecordedOnlyWhenAccepted()
    {
        // On iPhone the Android manager stays empty, and the iOS request's trigger day, hour and
        // minute must equal the settings' callback fields.
        EngineHost.SetPlatform(RuntimePlatform.IPhonePlayer);
        NotificationHandler handler = Launch();
        Assert.Empty(NotificationManager.Scheduled);
        NotificationHandler.NotificationSettings tomorrow = handler.Notifications[1];
        ISN_NSDateComponents due = ISN_UNUserNotificationCenter.Requests.Single(r => r.Identifier == Tomorrow).Trigger.DateComponents;
        Assert.Equal(new[] { tomorrow.CallBackDay, tomorrow.CallBackHour, tomorrow.CallBackMinute }, new[] { due.Day, due.Hour, due.Minute });
        Assert.Equal("Scheduled", PlayerPrefs.GetString(Tomorrow));

        // An empty ID makes the iOS request fail. The failure is logged and no status is stored
        // under that ID.
        handler.CreateNotificationIOS(new NotificationHandler.NotificationSettings { ID = "" }, false);
        Assert.Equal(1, Logged("Notification Request Failed."));
        Assert.Equal("", PlayerPrefs.GetString(""));

        // A successful direct request is stored as "Scheduled" but is not added to Notifications,
        // so looking up its ID returns null.
        handler.CreateNotificationIOS(new NotificationHandler.NotificationSettings { ID = "ios-reminder", Hour = 2 }, true);
        Assert.Equal("Scheduled", PlayerPrefs.GetString("ios-reminder"));
        Assert.Same(handler.Notifications[1], handler.GetNotificationSettingsFromID(Tomorrow));
        Assert.Null(handler.GetNotificationSettingsFromID("ios-reminder"));
    }
}
