/*
 * Sends StateMan to TargetStateObject once the clock manager's current state has lasted longer
 * than TimeoutDuration. The clock defaults to StateMan itself, and a duration of zero or less
 * disables the timeout.
 */
using UnityEngine;

public class TimeoutTransition : MonoBehaviour {

    public float TimeoutDuration;
    public ObjectStateManager StateManClock;
    public ObjectStateManager StateMan;
    public GameObject TargetStateObject;

    void OnEnable() {
        // if clock from same state
        if (!StateManClock) {
            StateManClock = StateMan;
        }
    }

    // Update is called once per frame
    void Update() {
        if (StateManClock && TargetStateObject && TimeoutDuration > 0) {
            if (StateManClock.CurStateElapsedTime > TimeoutDuration) {
                if(StateMan) {
                    StateMan.GotoStateObject(TargetStateObject);
                }
            }
        }
    }
}
