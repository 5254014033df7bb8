/*
 * Counts from enable and lowers the Image alpha linearly from 1 to 0 over FadeDuration, then
 * deactivates the object once that time has passed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ImageFadeOut : MonoBehaviour {
    public float FadeDuration = 1.0f;

    float m_startFadeTime;

    private void OnEnable() {
        m_startFadeTime = Time.time;
    }

    private void Update() {
        float elapsedTime = Time.time - m_startFadeTime;
        if(elapsedTime > FadeDuration) {
            gameObject.SetActive(false);
        }
        
        float frac = elapsedTime / FadeDuration;
        
        Image image = GetComponent<Image>();
        Color color = image.color;
        // For FadeDuration 2 and 0.5 s elapsed, frac is 0.25 and alpha 0.75.
        color.a = 1 - frac;
        image.color = color;
    }
}
