/*
 * Fades the attached Image from opaque to clear over FadeDuration seconds, counted from enable,
 * then deactivates the object and raises FadeFinished.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ImageFadeIn : MonoBehaviour {
    public float FadeDuration = 1.0f;
    public UnityEvent FadeFinished;

    float m_startFadeTime;

    private void OnEnable() {
        m_startFadeTime = Time.time;
    }

    private void Update() {
        float elapsedTime = Time.time - m_startFadeTime;

        // stop at end
        if(elapsedTime > FadeDuration) {
            gameObject.SetActive(false);
            FadeFinished.Invoke();
        }

        // alpha lerp
        float frac = elapsedTime / FadeDuration;

        // set color alpha
        Image image = GetComponent<Image>();
        Color color = image.color;
        // Alpha falls linearly: with FadeDuration 1 and 0.25 s elapsed, frac is 0.25 and alpha
        // 0.75.
        color.a = 1 - frac;
        image.color = color;
    }
}
