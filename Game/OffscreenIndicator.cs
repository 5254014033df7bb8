using UnityEngine;

/// <summary>
/// An on-screen marker; TutorialScene hands it the camera it is drawn with.
/// </summary>
public class OffscreenIndicator : MonoBehaviour
{
    public Camera Camera;
}
