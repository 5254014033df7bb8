/*
 * Called by TutorialScene when a tutorial ends: raises OnFinishedEvent, then starts the active
 * game mode; it also lends the tutorial its content camera.
 */
using UnityEngine;
using UnityEngine.Events;

public class TutorialProxyInMainScene : MonoBehaviour {

    public Camera ContentCamera;
    public UnityEvent OnFinishedEvent;

    public void OnFinished() {
        if(OnFinishedEvent != null) {
            OnFinishedEvent.Invoke();

            GameModeSelector selector = FindObjectOfType<GameModeSelector>();
            selector.StartActiveGameMode();
        }
    }
}
