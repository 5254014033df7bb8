/*
 * Loads race track scenes additively by track ID and keeps a list of entries still in flight,
 * newest first, so the properties below always describe index 0. A load looks the description up
 * through the proxy's PackResManager, inserts the entry at the front and starts an async scene
 * load. That load's completion either marks the entry Loaded and calls the caller's handler, or
 * unloads it again if an unload was asked for meanwhile. Entries leave the list only when their
 * unload completes, so an older track can sit behind the new one while it unloads.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using System.IO;
using System.Collections.Generic;

public class TrackManager : MonoBehaviour {

    /// <summary>
    /// Per-track callback; it gets the description and current state, which is Loaded in every call
    /// made here.
    /// </summary>
    public delegate void StateChangeHandler(TrackDesc desc, TrackState state);

    /// <summary>
    /// Scene file names, without folder or extension, that GetBuildScenePaths leaves out.
    /// </summary>
    public List<string> IgnoreFromBuild;

    public LocalPlayerProxy PlayerProxy;

    public enum TrackState {
        Undefined,
        LoadingBundle,
        LoadingScene,
        Loaded,
        UnloadingScene,
        Unloaded
    }

    class Track {
        public TrackDesc desc;
        public TrackState state;
        public bool fromServer;

        public AsyncOperation async;
        public Scene scene;

        public event StateChangeHandler StateChange;

        /// <summary>
        /// Runs every handler subscribed to this entry with its current state; with none
        /// subscribed, nothing happens.
        /// </summary>
        public void InvokeCallack() {
            if (StateChange != null) {
                StateChange(desc, state);
            }   
        }

        public void SetLoaded() {
            this.state = TrackState.Loaded;
            // The Scene handle is looked up by name only once loading has finished; SetActive uses
            // it later.
            scene = SceneManager.GetSceneByName(this.desc.SceneName);
        }
    }

    List<Track> m_tracks;

    // Use this for initialization
    public TrackManager() {
        // Created in the constructor so the list is never null for the public members, whatever
        // order Unity's messages come in.
        m_tracks = new List<Track>();
    }

    /// <summary>
    /// Unloads the current track first, then starts the new one. A null or empty guid only unloads.
    /// The callback fires once, with state Loaded, when the scene finishes loading, unless the track
    /// was unloaded or replaced before that.
    /// </summary>
    public void LoadTrack(string guid, StateChangeHandler callback) {
        // Example: LoadTrack("A") then LoadTrack("B") before A finishes; A is marked
        // UnloadingScene but not yet unloaded, B is inserted to give [B, A], and when A's load
        // completes its handler unloads and removes it while only B's callback fires.
        UnloadTrack();

        if(guid == null || guid == string.Empty) {
            return;
        }

        Track track = new Track();
        // An unknown ID adds no entry, and the track unloaded above still goes away.
        track.desc = PlayerProxy.PackResManager.GetTrackDescByID(guid);
        if (!track.desc) {
            Debug.LogError("[TrackManager] Track guid " + guid + " has no desc!");
            return;
        }
        track.state = TrackState.Undefined;
        // The handler belongs to this entry alone, so a later LoadTrack never calls it.
        track.StateChange += callback;

        LoadTrack(track);
    }

    public void UnloadTrack() {
        // Only the newest entry is unloaded. It is skipped if already unloading; if its scene is
        // not loaded yet, it is unloaded as soon as its load completes.
        if (m_tracks.Count > 0) {
            Track trackUnloading = m_tracks[0];

            if(trackUnloading.state == TrackState.UnloadingScene) {
                return;
            }
            trackUnloading.state = TrackState.UnloadingScene;

            // If the scene is still loading, the UnloadingScene state set above is what the
            // completion handler in LoadBuildTrack checks.
            Scene scene = SceneManager.GetSceneByName(trackUnloading.desc.SceneName);
            if (!scene.isLoaded) {
                return;
            }

            // Remove from the list
            trackUnloading.async = SceneManager.UnloadSceneAsync(trackUnloading.desc.SceneName);
            // The entry stays in the list until Unity reports the unload done; only then is it
            // removed.
            trackUnloading.async.completed += (AsyncOperation async) => {
                trackUnloading.state = TrackState.Unloaded;
                m_tracks.Remove(trackUnloading);
            };
        }
    }

    /// <summary>
    /// Meant to run after the Loaded callback, because the scene handle is only filled in then.
    /// </summary>
    public void SetActive() {
        if(m_tracks.Count == 0) {
            Debug.LogError("[TrackManager] No Track Loaded");
            return;
        }

        Debug.Log(m_tracks[0].scene.name);
        SceneManager.SetActiveScene(m_tracks[0].scene);
    }

    public string TrackName {
        get {
            if (m_tracks.Count == 0) {
                return string.Empty;
            }

            // Returns the newest entry's name even while it is still loading or already unloading.
            return m_tracks[0].desc.DisplayName;
        }
    }

    public TrackDesc TrackDesc {
        get {
            if (m_tracks.Count == 0) {
                return null;
            }

            return m_tracks[0].desc;
        }
    }

    public bool IsTrackLoaded {
        get {
            if (m_tracks.Count == 0) {
                return false;
            }

            // Only index 0 counts, so during a switch this is false until the new track finishes,
            // whatever older entries are doing.
            return m_tracks[0].state == TrackState.Loaded;
        }
    }

    public bool IsTrackLoading {
        get {
            if (m_tracks.Count == 0) {
                return false;
            }

            return m_tracks[0].state == TrackState.LoadingScene ||
                m_tracks[0].state == TrackState.LoadingBundle;
        }
    }

    /// <summary>
    /// Progress from 0 to 1 of the newest entry's current async operation, load or unload; 0 before
    /// any operation starts.
    /// </summary>
    public float LoadingProgress {
        get {
            if (m_tracks.Count == 0) {
                return 0.0f;
            }

            if(m_tracks[0].async == null) {
                return 0.0f;
            }

            return m_tracks[0].async.progress;
        }
    }

    void LoadTrack(Track track) {
        // Set loading state
        track.state = TrackState.LoadingScene;
        // Inserting at 0 makes this the entry that every property and UnloadTrack act on.
        m_tracks.Insert(0, track);

        LoadBuildTrack(track);
    }

    void LoadBuildTrack(Track track) {
        Debug.Log("[TrackManager] Start loading track " + track.desc.SceneName + "...");

        track.state = TrackState.LoadingScene;

        // Load track
        track.async = SceneManager.LoadSceneAsync(track.desc.SceneName, LoadSceneMode.Additive);

        // Add track completed delegate
        track.async.completed += (AsyncOperation async) => {
            Debug.Log("[TrackManager] Completed loading track " + track.desc.SceneName + "!");
            // Unloaded while it was loading: it goes now, and its callback is not called.
            if (track.state == TrackState.UnloadingScene) {
                track.async = SceneManager.UnloadSceneAsync(track.desc.SceneName);
                track.async.completed += (AsyncOperation unloaded) => {
                    track.state = TrackState.Unloaded;
                    m_tracks.Remove(track);
                };
                return;
            }
            // SetLoaded runs before the callback, so the handler sees state Loaded and a valid
            // scene handle, and can call SetActive.
            track.SetLoaded();

            // Invoke callback
            track.InvokeCallack();
        };
    }

    public List<string> GetBuildScenePaths() {
        List<string> list = new List<string>();

        // Walks every scene in the build settings by index and keeps names only, e.g. a path
        // ending in Tracks/Desert.unity yields Desert.
        for (int i = 0; i < SceneManager.sceneCountInBuildSettings; i++) {
            string scenePath = SceneUtility.GetScenePathByBuildIndex(i);
            if(IgnoreFromBuild.Contains(Path.GetFileNameWithoutExtension(scenePath))) {
                continue;
            }

            Debug.Log("[TrackManager] " + scenePath + " not ignored.");
            string sceneName = Path.GetFileNameWithoutExtension(scenePath);
            list.Add(sceneName);
        }

        return list;
    }
}
