/*
 * Declares platform calls that report whether VR is enabled and give the device model.
 */
using Evmera.Native;

namespace Evmera
{
    public interface IPlatformVRSettings : INativeClass
    {
        bool IsEnabled();
        string GetModel();
    }  
}
