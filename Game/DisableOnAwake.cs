/*
 * Logs and deactivates its own GameObject as soon as it awakes.
 */
using UnityEngine;

public class DisableOnAwake : MonoBehaviour
{
    private void Awake()
    {
        Debug.Log(gameObject.name + " disabled.");
        gameObject.SetActive(false);
    }
}
