/*
 * A UnityEvent that carries a Color, serializable so listeners can be assigned in the Inspector.
 */
using UnityEngine.Events;
using UnityEngine;

[System.Serializable]
public class ColorChangedEvent : UnityEvent<Color>
{

}
