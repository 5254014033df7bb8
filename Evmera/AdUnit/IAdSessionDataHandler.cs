/*
 * Adds ad session hooks to IResultHandler: behavior setup, state checks, visibility changes and
 * post-impression summaries.
 */
using Evmera.Checks;

namespace Evmera.AdUnit
{
    internal interface IAdSessionDataHandler : IResultHandler
    {
        void ApplyBehavior(ResultHandlerBehavior behavior);

        void CheckState(AdSession session);

        void VisibilityChanged(bool isVisible, AdSession session);

        void SendPostImpressionSummary(AdSession session);
    }
}
