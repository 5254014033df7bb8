using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The game modes the start button can launch; ActiveGameMode indexes the chosen one.
/// </summary>
public class GameModeSelector : MonoBehaviour
{
    [System.Serializable]
    public class GameMode
    {
        public string ConfirmText;
        public UnityEvent StartEvent;
    }

    public List<GameMode> GameModes;
    public int ActiveGameMode;

    public string CurrentConfirmText
    {
        get { return GameModes[ActiveGameMode].ConfirmText; }
    }

    public void StartActiveGameMode()
    {
        GameModes[ActiveGameMode].StartEvent.Invoke();
    }
}
