/*
 * Contract for a check over a units array, reporting results through an event.
 */
using System;

namespace Evmera.Checks
{
    internal interface IUnitsCheck {
        event Action<CheckResult> UnitCheckDoneEvent;

        void Setup(Unit[] units);

        void Execute();

        void Complete();

        void Clear();
    }
}
