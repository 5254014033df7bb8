/*
 * Serializable ad unit flags for activation, interaction and animation, each false in a default
 * struct.
 */
using System;
using UnityEngine;

namespace Evmera.AdUnit {
    [Serializable]
    public struct UnitBehavior {
        [SerializeField]
        public bool ImmediateActivation;
        [SerializeField]
        public bool AllowInteraction;
        [SerializeField]
        public bool AllowAnimation;
    }
}
