/*
 * Shows the on-screen joystick or the drive button to match the steering mode, reading the mode
 * from the player profile when a proxy is found and otherwise from the Drive component. The choice
 * is made again on each enable, and disabling hides both controls.
 */
using UnityEngine;
using UnityEngine.UI;

public class SteeringUIEnabler : MonoBehaviour {

    public LocalPlayerProxy PlayerProxy;
    public VehicleDrive Drive;
    public GameObject JoystickObject;
    public GameObject DriveButtonObject;

    /// <summary>
    /// The profile's saved mode wins over the Drive component's mode. Touch, or no source at all,
    /// hides both controls.
    /// </summary>
    void OnEnable() {
        if(!PlayerProxy) {
            // The found proxy is kept in the field, so later enables skip the search.
            PlayerProxy = FindObjectOfType<LocalPlayerProxy>();
        }

        string driveMode = string.Empty;

        if(PlayerProxy) {
            driveMode = PlayerProxy.LocalPlayerProfile.DriveMode;
        } else if (Drive) {
            driveMode = Drive.m_mode.ToString();
        }

        // Modes are matched by their exact enum name, the same string form SteeringSaver writes
        // into the profile.
        if (driveMode == VehicleDrive.Mode.Joystick.ToString()) {
            JoystickObject.SetActive(true);
            DriveButtonObject.SetActive(false);
        } else if (driveMode == VehicleDrive.Mode.CameraAim.ToString()) {
            JoystickObject.SetActive(false);
            DriveButtonObject.SetActive(true);
        } else {
            JoystickObject.SetActive(false);
            DriveButtonObject.SetActive(false);
        }
    }

    /// <summary>
    /// OnEnable later re-applies the mode.
    /// </summary>
    void OnDisable() {
        JoystickObject.SetActive(false);
        DriveButtonObject.SetActive(false);
    }
}
