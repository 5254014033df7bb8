// Stand-in for the iOS user-notification plug-in: there is no iOS device here, so the notification
// center keeps each request and answers at once, with failure when the request has no identifier.
using System;
using System.Collections.Generic;
using SA.Foundation.Templates;
using SA.iOS.Foundation;

namespace SA.Foundation.Templates
{
    public class Error
    {
        public string Message;
    }

    public class Result
    {
        public Error Error;

        public bool IsSucceeded { get { return Error == null; } }
    }
}

namespace SA.iOS.Foundation
{
    public class ISN_NSDateComponents
    {
        public int Day;
        public int Hour;
        public int Minute;
    }
}

namespace SA.iOS.UserNotifications
{
    public class ISN_UNNotificationSound
    {
        public static readonly ISN_UNNotificationSound DefaultSound = new ISN_UNNotificationSound();
    }

    public class ISN_UNNotificationContent
    {
        public string Title;
        public string Body;
        public ISN_UNNotificationSound Sound;
    }

    public class ISN_UNCalendarNotificationTrigger
    {
        public ISN_NSDateComponents DateComponents;
        public bool Repeats;

        public ISN_UNCalendarNotificationTrigger(ISN_NSDateComponents dateComponents, bool repeats)
        {
            DateComponents = dateComponents;
            Repeats = repeats;
        }
    }

    public class ISN_UNNotificationRequest
    {
        public string Identifier;
        public ISN_UNNotificationContent Content;
        public ISN_UNCalendarNotificationTrigger Trigger;

        public ISN_UNNotificationRequest(string identifier, ISN_UNNotificationContent content, ISN_UNCalendarNotificationTrigger trigger)
        {
            Identifier = identifier;
            Content = content;
            Trigger = trigger;
        }
    }

    public static class ISN_UNUserNotificationCenter
    {
        internal static readonly List<ISN_UNNotificationRequest> s_requests = new List<ISN_UNNotificationRequest>();

        public static IReadOnlyList<ISN_UNNotificationRequest> Requests { get { return s_requests; } }

        /// <summary>
        /// Calls back before returning and delivers nothing, whereas on iOS the completion handler
        /// runs later, once the system has handled the request.
        /// </summary>
        public static void AddNotificationRequest(ISN_UNNotificationRequest request, Action<Result> callback)
        {
            if (string.IsNullOrEmpty(request.Identifier))
            {
                callback(new Result { Error = new Error { Message = "The notification request has no identifier." } });
                return;
            }
            s_requests.Add(request);
            callback(new Result());
        }
    }
}
