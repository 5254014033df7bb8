using UnityEngine;

public class OpenUrl : MonoBehaviour
{
    // Opens  a desired webbpage
    public void UrlToOpen(string adress)
    {
        // The address is passed to the platform unchanged.
        Application.OpenURL(adress);

    }
}
