/*
 * Declares one native call that returns the system locale as a string.
 */
using Evmera.Native;

namespace Evmera
{
    public interface IOsxNativeUtils : INativeClass
    {
        string GetSystemLocale();
    }
}
