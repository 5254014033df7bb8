/*
 * Mirrors this component's own enable and disable onto Target, and Enable and Disable switch each
 * direction on or off. If Target carries an ActivationMerger, the request goes to its SetActive;
 * otherwise Target is toggled directly.
 */
using UnityEngine;

public class ActivationProxy : MonoBehaviour
{
    public GameObject Target;
    public bool Enable = true;
    public bool Disable = true;

    void set(bool state)
    {
        // A missing Target only logs and returns.
        if(Target == null)
        {
            Debug.Log("Target of " + gameObject.name + " is null. Failed to " + (state ? "activate!" : "deactivate!"));
            return;
        }

        ActivationMerger am = Target.GetComponent<ActivationMerger>();
        if(am != null)
        {
            am.SetActive(state);
        }
        else
        {
            Target.SetActive(state);
        }
    }

    private void OnEnable()
    {
        if(Enable)
        {
            set(true);
        }
    }
    private void OnDisable()
    {
        if(Disable)
        {
            set(false);
        }
    }
}
