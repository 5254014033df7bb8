/*
 * Runs a fade-to-clear, wait, fade-to-opaque sequence on the attached Image through an explicit
 * phase. Enabling resets to BeforeFadeIn, where nothing happens until StartFadeIn is called.
 * Fading in lowers alpha from 1 to 0, then raises TriggerTransition and waits. Outside code must
 * call StartFadeOut to raise alpha back to 1; FadeOutFinished then fires and the next Update
 * deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ImageFadeTransition : MonoBehaviour {
    public float FadeInDuration = 1.0f;
    public float FadeOutDuration = 1.0f;
    public UnityEvent FadeInStarted;
    public UnityEvent TriggerTransition;
    public UnityEvent FadeOutFinished;

    enum Phase {
        BeforeFadeIn,
        FadingIn,
        WaitingForTransition,
        FadingOut,
        AfterFadeOut,
    };
    Phase m_phase;
    /// <summary>
    /// Time.time when the current phase began; GetPhaseFrac measures elapsed time from it.
    /// </summary>
    float m_phaseStartTime;
    float m_startFadeOutTime;

    void OnEnable() {
        m_phase = Phase.BeforeFadeIn;
    }

    public void StartFadeIn() {
        m_phase = Phase.FadingIn;
        m_phaseStartTime = Time.time;
        FadeInStarted.Invoke();
    }

    public void StartFadeOut() {
        m_phase = Phase.FadingOut;
        m_phaseStartTime = Time.time;
    }

    float GetPhaseFrac(float phaseDuration) {
        float elapsedTime = Time.time - m_phaseStartTime;
        return elapsedTime / phaseDuration;
    }

    void UpdateFadeIn() {
        float frac = GetPhaseFrac(FadeInDuration);
        SetImageAlpha(1 - frac);
        
        // The phase switch comes after the alpha write, on the first frame where elapsed time
        // exceeds the duration; leaving FadingIn makes TriggerTransition fire only once.
        if(frac > 1.0f) {
            m_phase = Phase.WaitingForTransition;
            m_phaseStartTime = Time.time;

            TriggerTransition.Invoke();
        }
    }

    private void UpdateFadeOut() {
        float frac = GetPhaseFrac(FadeOutDuration);
        SetImageAlpha(frac);

        if (frac > 1.0f) {
            m_phase = Phase.AfterFadeOut;
            m_phaseStartTime = Time.time;

            FadeOutFinished.Invoke();
        }
    }
    
    void SetImageAlpha(float alpha) {
        Image image = GetComponent<Image>();
        Color color = image.color;
        color.a = alpha;
        image.color = color;
    }

    private void Update() {
        switch (m_phase) {
            case Phase.BeforeFadeIn:
                break;
            case Phase.FadingIn:
                UpdateFadeIn();
                break;
            case Phase.WaitingForTransition:
                break;
            case Phase.FadingOut:
                UpdateFadeOut();
                break;
            case Phase.AfterFadeOut:
                // Deactivation lands one frame after FadeOutFinished, because UpdateFadeOut only
                // changes the phase.
                gameObject.SetActive(false);
                break;
        }   
    }
}
