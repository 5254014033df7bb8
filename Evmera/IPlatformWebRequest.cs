/*
 * Puts UnityWebRequest use behind a platform interface: sending a request as an AsyncOperation,
 * checking network and HTTP errors separately, and creating texture requests.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SocialPlatforms;
using Evmera.Native;

namespace Evmera
{
    public interface IPlatformWebRequest : INativeClass
    {
        AsyncOperation Send(UnityWebRequest request);
        bool IsNetworkError(UnityWebRequest request);
        bool IsHttpError(UnityWebRequest request);
        UnityWebRequest GetTexture(string uri, bool nonReadable);
    }
}
