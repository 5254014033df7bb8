/*
 * Checks whether a game object's layer is one of the layers selected in a serializable layer mask.
 */
using System;
using UnityEngine;


public class VehicleCollision : MonoBehaviour
{
    [Serializable]
    public struct CollisionDesc
    {
        public LayerMask layers;

        public bool Matches( GameObject go )
        {
            // The layer index becomes a single bit that is ANDed with the mask, so layer 8 gives
            // 256 and matches only if bit 8 is set.
            return !((1 << go.layer & layers) == 0);
        }
    };
}
