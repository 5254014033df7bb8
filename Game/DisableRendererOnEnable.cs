/*
 * Turns off the attached Renderer each time this component becomes enabled.
 */
using UnityEngine;

public class DisableRendererOnEnable : MonoBehaviour {

	void OnEnable () {
        GetComponent<Renderer>().enabled = false;
	}
}
