using UnityEngine;

public class DisableInRelease : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	    // Checked each frame; in a non-debug build the object turns itself off on the first
	    // Update.
	    if(Debug.isDebugBuild == false)
        {
            this.gameObject.SetActive(false);
        }
	}
}
