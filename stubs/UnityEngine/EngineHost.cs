// Stand-in for the host program that runs the Unity engine's player loop. It is no Unity class: the
// example and the tests use it to run frames, press IMGUI buttons, read what was drawn and logged,
// set the platform and the build type, and start anew between runs.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Analytics;
using UnityEngine.Networking.Match;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static int s_frame;
        internal static string s_pressed;
        internal static readonly List<string> s_labels = new List<string>();
        internal static readonly List<string> s_log = new List<string>();

        public static IReadOnlyList<string> Labels { get { return s_labels; } }
        public static IReadOnlyList<string> Log { get { return s_log; } }
        public static string LastOpenedUrl { get { return Application.s_lastUrl; } }
        public static IReadOnlyList<KeyValuePair<string, IDictionary<string, object>>> AnalyticsEvents { get { return Analytics.Analytics.s_events; } }

        public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
        public static void SetDebugBuild(bool isDebugBuild) { Debug.isDebugBuild = isDebugBuild; }

        // The caption's GUI.Button answers true in the next OnGUI pass.
        public static void Press(string caption) { s_pressed = caption; }

        // Quits (saving PlayerPrefs, as the engine does) and starts anew: no objects, time zero,
        // and PlayerPrefs read from the given folder.
        public static void Reset(string persistentDataPath)
        {
            PlayerPrefs.Save();
            foreach (GameObject go in GameObject.s_objects.ToArray()) go.MarkDestroyed();
            Object.s_destroyQueue.Clear();
            Coroutine.s_running.Clear();
            SceneManager.s_loaded.Clear();
            SceneManager.s_pending.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            s_frame = 0;
            s_pressed = null;
            s_labels.Clear();
            s_log.Clear();
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.s_lastUrl = null;
            Application.persistentDataPath = persistentDataPath;
            Debug.isDebugBuild = false;
            PlayerPrefs.Reload();
            Analytics.Analytics.s_events.Clear();
            NetworkMatch.s_matches.Clear();
            Assets.SimpleAndroidNotifications.NotificationManager.s_scheduled.Clear();
            SA.iOS.UserNotifications.ISN_UNUserNotificationCenter.s_requests.Clear();
            PlatformCloud.s_values.Clear();
        }

        // One frame: Start, Update, LateUpdate, OnGUI, coroutines, scene operations, destruction.
        public static void Frame(float deltaTime)
        {
            s_frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour b in Running())
            {
                if (!b.m_running || b.m_started) continue;
                b.m_started = true;
                Messages.Send(b, "Start");
            }
            Send("Update");
            Send("LateUpdate");
            s_labels.Clear();
            Send("OnGUI");
            s_pressed = null;
            Coroutine.ResumeAll();
            SceneManager.Advance();
            Object.DestroyQueued();
        }

        static List<MonoBehaviour> Running()
        {
            return GameObject.s_objects.ToArray().SelectMany(o => o.m_components).OfType<MonoBehaviour>().Where(b => b.m_running).ToList();
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Running())
            {
                if (b.m_running && b.m_started) Messages.Send(b, message);
            }
        }
    }
}
