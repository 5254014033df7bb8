/*
 * Logs the object's local scale and world position at Awake, at Start and on every frame, so the
 * log shows when the transform changes during start-up.
 */
using UnityEngine;

public class TransformDebugger : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        Debug.Log(gameObject.name + " size: " + transform.localScale);
        Debug.Log(gameObject.name + " pos: " + transform.position);

    }

    private void Start() {
        Debug.Log(gameObject.name + " size: " + transform.localScale);
        Debug.Log(gameObject.name + " pos: " + transform.position);
    }

    // Update is called once per frame
    void Update () {
        Debug.Log(gameObject.name + " size: " + transform.localScale);
        Debug.Log(gameObject.name + " pos: " + transform.position);
    }
}
