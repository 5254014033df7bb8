/*
 * Keeps one named scene additively loaded or unloaded to match a wanted flag, and serialises
 * requests through a four-state machine. LoadScene and UnloadScene only set the flag and
 * re-evaluate. A real load or unload starts only from NotLoaded or Loaded, and each completion
 * handler re-evaluates again, so a request made mid-transition is applied once the running
 * operation ends. With Automatic set, enabling and disabling the component drive the requests.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class StateScene : MonoBehaviour {
    public string SceneName;
    public bool Automatic;
    public UnityEvent LoadSceneFinished;
    public UnityEvent UnloadSceneStarted;
    public UnityEvent UnloadSceneFinished;

    public enum States {
        NotLoaded,
        Loading,
        Loaded,
        Unloading,
    };
    public States m_state;
    /// <summary>
    /// Wanted target; UpdateEx compares it with m_state every frame and after each completion.
    /// </summary>
    bool m_shouldBeLoaded;
    AsyncOperation m_async;

    // Use this for initialization
    void Awake() {
        m_state = States.NotLoaded;
    }

    void OnEnable() {
        if(Automatic) {
            LoadScene();
        }
    }

    void OnDisable() {
        if (Automatic) {
            UnloadScene();
        }
    }

    // Update is called once per frame
    void Update() {
        UpdateEx();
    }

    void UpdateEx() {
        switch (m_state) {
            case States.NotLoaded:
                if (m_shouldBeLoaded) {
                    LoadSceneInternal();
                }
                break;
            case States.Loaded:
                if(!m_shouldBeLoaded) {
                    UnloadSceneInternel();
                }
                break;
        }
    }

    public void LoadScene() {
        m_shouldBeLoaded = true;
        UpdateEx();
    }

    public void UnloadScene() {
        m_shouldBeLoaded = false;
        // UnloadSceneStarted fires on every call, even when nothing is loaded or a load is still
        // running.
        UnloadSceneStarted.Invoke();
        UpdateEx();
    }

    void LoadSceneInternal() {
        Debug.Log("[StateScene] LoadScene " + SceneName + " started...");

        // Load track
        m_async = SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive);

        if (m_async == null) {
            Debug.Log("[StateScene] LoadScene " + SceneName + " failed!");
            // Clearing the wish stops UpdateEx from retrying the failed load every frame.
            m_shouldBeLoaded = false;
            return;
        }

        m_state = States.Loading;

        // Add track completed delegate
        m_async.completed += (AsyncOperation op) => {
            m_state = States.Loaded;
            Debug.Log("[StateScene] LoadScene " + SceneName + " completed!");

            Scene scene = SceneManager.GetSceneByName(SceneName);
            // The newly loaded scene becomes the active one, so objects instantiated afterwards go
            // into it.
            SceneManager.SetActiveScene(scene);

            LoadSceneFinished.Invoke();

            UpdateEx();
        };
    }

    void UnloadSceneInternel() {
        Debug.Log("[StateScene] UnloadScene " + SceneName + " started...");

        // Start unloading
        m_async = SceneManager.UnloadSceneAsync(SceneName);

        if (m_async == null) {
            Debug.Log("[StateScene] UnloadScene " + SceneName + " failed!");
            // The state stays Loaded with the wish false, so the next Update tries the unload
            // again.
            return;
        }

        m_state = States.Unloading;

        // Add delegate to handle end of unloading
        m_async.completed += (AsyncOperation op) => {
            m_state = States.NotLoaded;
            Debug.Log("[StateScene] UnloadScene " + SceneName + " completed!");

            UnloadSceneFinished.Invoke();
            UpdateEx();
        };
    }
}
