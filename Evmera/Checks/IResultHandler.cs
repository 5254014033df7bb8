/*
 * Contract for receiving a check result together with its ad session data.
 */
using Evmera.AdUnit;

namespace Evmera.Checks
{
    internal interface IResultHandler
    {
        void AddResult(AdSessionData adSessionData, CheckResult result);
    }
}
