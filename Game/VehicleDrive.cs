/*
 * Holds which of three control modes a vehicle is driven with.
 */
using UnityEngine;

public class VehicleDrive : MonoBehaviour
{
    public enum Mode { Joystick, CameraAim, Touch }

    public Mode m_mode;
}
