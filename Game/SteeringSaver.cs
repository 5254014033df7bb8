/*
 * Three image buttons choose the vehicle drive mode. The mode is stored as a VehicleDrive.Mode
 * name string in the local player's profile. The chosen button is tinted ButtonPressColor, and the
 * others take the joystick image's starting colour. Start fills the image array and highlights the
 * button that matches the saved mode, so PressButton must not run before Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SteeringSaver : MonoBehaviour {

    public LocalPlayerProxy PlayerProxy;
    public Image JoystickImage;
    public Image CameraImage;
    public Image TouchImage;
    public Color ButtonStartColor;
    public Color ButtonPressColor;

    Image[] m_allImages;

    public SteeringSaver() {
        // Set in the constructor, so a serialized Inspector value replaces this default.
        ButtonPressColor = Color.grey;
    }

	// Use this for initialization
	void Start () {
        // The joystick image's current colour becomes the unpressed colour for all three,
        // overriding any Inspector value.
        ButtonStartColor = JoystickImage.color;
        m_allImages = new Image[]{ JoystickImage, CameraImage, TouchImage };

        if(!PlayerProxy) {
            PlayerProxy = FindObjectOfType<LocalPlayerProxy>();
        }

        if(!PlayerProxy) {
            return;
        }

        // A saved mode that matches none of the three names leaves every button in its original
        // colour.
        string driveMode = PlayerProxy.LocalPlayerProfile.DriveMode;

        if(driveMode == VehicleDrive.Mode.Joystick.ToString()) {
            PressButton(JoystickImage);
        }
        else if (driveMode == VehicleDrive.Mode.CameraAim.ToString()) {
            PressButton(CameraImage);
        }
        else if (driveMode == VehicleDrive.Mode.Touch.ToString()) {
            PressButton(TouchImage);
        }
    }

    public void SaveJoystick() {
        // Without a proxy the choice is only shown on the buttons, not saved.
        if(PlayerProxy) {
            PlayerProxy.LocalPlayerProfile.DriveMode = VehicleDrive.Mode.Joystick.ToString();
        }

        PressButton(JoystickImage);
    }

    public void SaveCamera() {
        if (PlayerProxy) {
            PlayerProxy.LocalPlayerProfile.DriveMode = VehicleDrive.Mode.CameraAim.ToString();
        }

        PressButton(CameraImage);
    }

    public void SaveTouch() {
        if (PlayerProxy) {
            PlayerProxy.LocalPlayerProfile.DriveMode = VehicleDrive.Mode.Touch.ToString();
        }

        PressButton(TouchImage);
    }

    public void PressButton(Image buttonImage) {
        foreach (Image image in m_allImages) {
            image.color = ButtonStartColor;
        }

        buttonImage.color = ButtonPressColor;
    }

}
