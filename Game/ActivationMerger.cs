using UnityEngine;

public class ActivationMerger : MonoBehaviour
{
    public GameObject Target;

    /// <summary>
    /// Holds the state the target should have. LateUpdate applies it every frame, so the last
    /// request in a frame wins.
    /// </summary>
    bool m_desiredState = false;
    /// <summary>
    /// Stays true until SetActive is called. Until then, enabling this object copies the target's
    /// current state instead of forcing it on.
    /// </summary>
    bool m_undefined = true;

    void Awake()
    {
    }
    public void OnEnable()
    {
        // This default of true is replaced by the target's own state while no explicit request has
        // been made.
        m_desiredState = true;
        // if the user hasn't deliberated explicitly enabled or disabled this object
        // just take the current state of the target as a user-preference
        if (Target != null && m_undefined)
        {
            m_desiredState = Target.activeSelf;
        }
    }
    public void OnDisable()
    {
        m_desiredState = false;
    }
    public void SetActive(bool state)
    {
        m_desiredState = state;
        m_undefined = false;
    }

    void SetDesiredState()
    {
        if (Target == null)
        {
            Debug.Log("Target of " + gameObject.name + " is null. Failed to " + (m_desiredState ? "activate!" : "deactivate!"));
            return;
        }

        if (Target.activeSelf != m_desiredState)
        {
            // Only called on a change, to avoid needless activation calls every frame.
            Target.SetActive(m_desiredState);
        }
    }

    void LateUpdate()
    {
        SetDesiredState();
    }
}
