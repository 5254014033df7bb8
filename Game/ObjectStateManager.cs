/*
 * Keeps a history stack of named states, each a direct child that is activated on entry and
 * deactivated on exit. GotoState leaves the current state and pushes the named child;
 * GotoStateWithPop also drops the left entry, and GoBack pops and re-enters the previous one.
 * Every push or pop builds a dotted path through ancestor managers and sends it upward, so each
 * ancestor's StateText shows it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectStateManager : MonoBehaviour
{
    /// <summary>
    /// One history entry; leaveTime stays -1 until the state is left.
    /// </summary>
    class State
    {
        public string name;
        public GameObject obj;
        public float enterTime;
        public float leaveTime;
    }

    public UnityEngine.UI.Text StateText;
    public UnityEngine.Events.UnityEvent OnStateChange;

    public bool OnlyRunAtStart;
    public GameObject StartStateObject;

    /// <summary>
    /// The last element is the current state; the list is created in Awake, so calls before Awake
    /// see no state.
    /// </summary>
    List<State> m_stateHistory;

    void Awake()
    {
        string statePath = BuildStatePath();
        Debug.Log("[OSM] " + statePath + ".Awake");

        m_stateHistory = new List<State>();

        //Dedactivate all children (not just states). 
        for (int i = 0; i < transform.childCount; i++)
        {
            // Leaves every child inactive so that only the entered state shows.
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    void Start()
    {
        // Start runs after the first OnEnable, so with OnlyRunAtStart set the start state is
        // entered once here and later re-enables do nothing.
        if (OnlyRunAtStart)
        {
            GotoStateObject(StartStateObject);
        }
    }
    void OnEnable()
    {
        if (!OnlyRunAtStart)
        {
            // Each enable pushes another history entry for the start state without clearing older
            // ones.
            GotoStateObject(StartStateObject);
        }
    }
    private void OnDisable()
    {
        LeaveState();
    }

    State CurState
    {
        get
        {
            if (m_stateHistory == null) return null;
            if (m_stateHistory.Count == 0) return null;
            return m_stateHistory[m_stateHistory.Count - 1];
        }
    }
    public float CurStateElapsedTime
    {
        get
        {
            if (CurState == null) return 0.0f;
            return Time.time - CurState.enterTime;
        }
    }
    ObjectStateManager Parent
    {
        get
        {
            if (transform.parent == null) return null;
            // The search starts at the parent, so a manager on this same object is not its own
            // parent.
            return transform.parent.GetComponentInParent<ObjectStateManager>();
        }
    }

    void NotifyStateChange(string sourcePath)
    {
        if (StateText != null)
        {
            StateText.text = sourcePath;
        }

        if (Parent)
        {
            // Recursion carries the same path upward until a manager with no manager ancestor is
            // reached.
            Parent.OnDecendantStateChange(this, sourcePath);
        }
    }
    void OnDecendantStateChange(ObjectStateManager decendent, string sourcePath)
    {
        NotifyStateChange(sourcePath);
    }

    public string BuildStatePath()
    {
        // Example: a parent in state Menu and this manager in Options give Menu.Options; with no
        // current state the segment is [NoState].
        string statePath = CurStateName;
        ObjectStateManager parent = Parent;
        return parent != null ? parent.BuildStatePath() + "." + statePath : statePath;
    }

    // maintain state history
    public string CurStateName
    {
        get { return CurState != null ? CurState.name : "[NoState]"; }
    }
    void PushState(State state)
    {
        m_stateHistory.Add(state);
        NotifyStateChange(BuildStatePath());
    }
    void PopState()
    {
        if (m_stateHistory.Count > 0)
        {
            m_stateHistory.RemoveAt(m_stateHistory.Count - 1);
        }
        NotifyStateChange(BuildStatePath());
    }

    void TransitionIn(GameObject go)
    {
        go.SetActive(true);
        OnStateChange.Invoke();
    }

    void TransitionOut(GameObject go)
    {
        go.SetActive(false);
    }

    GameObject GetStateObjectByName(string stateName)
    {
        // ObjectStateManager should manage the root state node objects
        Transform statesTransform = transform.Find(stateName);
        if (statesTransform == null)
        {
            return null;
        }
        return statesTransform.gameObject;
    }

    void LeaveState()
    {
        // Skipped when there is no state or its object is already inactive, so leaving twice logs
        // and times nothing.
        if (CurState != null && CurState.obj.activeSelf)
        {

            string sourcePath = BuildStatePath();

            if (AnalyticsParams.ShouldInclude(CurState.obj))
            {
                Dictionary<string, object> parms = new Dictionary<string, object>();
                parms.Add("StateName", CurState.obj.name);
                parms.Add("StatePath", sourcePath);
                parms.Add("StateDuration", CurStateElapsedTime);

                string eventId = AnalyticsParams.GetEventID(CurState.obj, sourcePath + ".Leave");
            }

            CurState.leaveTime = Time.time;
            Debug.Log("[OSM] Leaving " + sourcePath + " at time " + CurState.leaveTime.ToString("0.00"));
            TransitionOut(CurState.obj);
        }

        if (StateText != null)
        {
            StateText.text = "(no state)";
        }
    }

    void EnterState()
    {
        string sourcePath = BuildStatePath();

        if (AnalyticsParams.ShouldInclude(CurState.obj))
        {
            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms.Add("StateName", CurState.obj.name);
            parms.Add("StatePath", sourcePath);

            string eventId = AnalyticsParams.GetEventID(CurState.obj, sourcePath + ".Enter");
            AnalyticsService.CustomEvent(CurState.obj, eventId, parms);
        }

        // enterTime is when the entry was created, so re-entering an entry after GoBack logs its
        // earlier time.
        Debug.Log("[OSM] Entering " + sourcePath + " at time " + CurState.enterTime.ToString("0.00"));
        TransitionIn(CurState.obj);
    }

    public void GoBack()
    {
        Debug.Log("[OSM] " + gameObject.name + ".GotoBack()");
        LeaveState();
        // The left entry is dropped; whatever is now last is re-entered, or nothing if the history
        // became empty.
        PopState();
        if (CurState != null)
        {
            EnterState();
        }
        else
        {
            Debug.Log("[OSM] WARNING: No previous state not found!");
        }
    }

    public void GotoStateWithPop(string stateName)
    {
        Debug.Log("[OSM] " + gameObject.name + ".GotoStateWithPop(" + stateName + ")");
        GotoStateInternal(stateName, true);
    }
    public void GotoState(string stateName)
    {
        Debug.Log("[OSM] " + gameObject.name + ".GotoState(" + stateName + ")");
        GotoStateInternal(stateName, false);
    }

    void GotoStateInternal(string stateName, bool pop)
    {
        LeaveState();
        // The current state is left before the lookup, so an unknown name still deactivates the
        // current state and keeps it in history.
        State newState = CreateState(stateName);

        if (newState != null)
        {

            // Removes the just-left entry so the new state replaces it instead of stacking on it.
            if (pop && CurState != null)
            {
                Debug.Log("[OSM] Popping " + CurState.name + " at time " + CurState.leaveTime.ToString("0.00"));
                PopState();
            }

            PushState(newState);

            EnterState();
        }
        else
        {
            Debug.Log("[OSM] WARNING: State " + stateName + " not found!");
        }
    }

    State CreateState(string stateName)
    {
        GameObject stateObject = GetStateObjectByName(stateName);
        if (stateObject == null)
        {
            return null;
        }
        return new State
        {
            obj = stateObject,
            name = stateName,
            enterTime = Time.time,
            leaveTime = -1
        };
    }

    public void GotoStateObject(GameObject stateObject)
    {
        // Assume stateObject object is a child of ObjectStateManager...
        if (stateObject == null)
        {
            Debug.LogError("[OSM] Target state object of " + gameObject.name + " is null!");
            return;
        }
        // Goes by name, so the first direct child with that name is entered.
        GotoState(stateObject.name);
    }
}
