/*
 * Sets up a tutorial scene that can run alone or loaded into the main scene. Awake hides
 * DisableDuringMainscene, and Start shows it again only when no TutorialProxyInMainScene exists.
 * With a proxy, the offscreen indicators use its content camera, and OnFinished reports back
 * through it.
 */
using UnityEngine;

public class TutorialScene : MonoBehaviour {

    public GameObject DisableDuringMainscene;
    public GameObject PlayerVehicle;

    TutorialProxyInMainScene m_proxy;

    void Awake() {
        DisableDuringMainscene.SetActive(false);
    }

    void Start() {
        PlayerVehicle.SetActive(true);

        m_proxy = FindObjectOfType<TutorialProxyInMainScene>();

        // standalone tutorial, not started from the main scene
        if (!m_proxy) {
            DisableDuringMainscene.SetActive(true);
        }

        // render indicators with the main scene's content camera
        if (m_proxy && m_proxy.ContentCamera) {
            OffscreenIndicator[] indicators = GetComponentsInChildren<OffscreenIndicator>();
            foreach (OffscreenIndicator indicator in indicators) {
                indicator.Camera = m_proxy.ContentCamera;
            }
        }
    }

    public void OnFinished() {
        if (m_proxy) {
            m_proxy.OnFinished();
        }
    }
}
