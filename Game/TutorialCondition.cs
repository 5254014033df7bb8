/*
 * Evaluate raises OnTutorialEnabled when the saved TutorialProgress is 0, also the result when the
 * key was never set; otherwise it starts the active game mode.
 */
using UnityEngine;
using UnityEngine.Events;

public class TutorialCondition : MonoBehaviour {
    public UnityEvent OnTutorialEnabled;

    public void Evaluate() {
        bool isTutorialEnabled = PlayerPrefs.GetInt("TutorialProgress") == 0;
        if(isTutorialEnabled) {
            if (OnTutorialEnabled != null) {
                OnTutorialEnabled.Invoke();
            }
        } else {
            GameModeSelector selector = FindObjectOfType<GameModeSelector>();
            selector.StartActiveGameMode();
        }
    }
}
