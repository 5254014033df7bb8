/*
 * Declares native iOS helpers that read the system locale and set a receiver GameObject's name.
 */
using Evmera.Native;

namespace Evmera
{
    public interface IIosNativeUtils : INativeClass
    {
        string GetSystemLocale();
        void SetUnityReceiverGameObjectName(string name);
    }
}
