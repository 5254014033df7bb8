/*
 * Raises OnTimeoutEvent once, after TimeoutDuration seconds since the component was last enabled;
 * re-enabling restarts and rearms the timer.
 */
using UnityEngine;
using UnityEngine.Events;

public class TimeoutTrigger : MonoBehaviour {

    public float TimeoutDuration;
    public UnityEvent OnTimeoutEvent;

    bool m_triggered;
    float m_startTime;

	// Use this for initialization
	void OnEnable () {
        m_startTime = Time.time;
        m_triggered = false;
	}
	
	// Update is called once per frame
	void Update () {
        if(OnTimeoutEvent == null) {
            return;
        }

        if(m_triggered) {
            return;
        }

        float elapsedTime = Time.time - m_startTime;
		// A duration of zero or less never fires.
		if(TimeoutDuration > 0 && elapsedTime > TimeoutDuration) {
            OnTimeoutEvent.Invoke();
            m_triggered = true;
        }
    }
}
