/*
 * A colour swatch button that, when clicked, either applies its own Image colour to the local
 * player's profile and vehicle, or asks the parent ColorPurchase to buy that colour. The
 * ColorPurchase is found in Start, so SelectVehicleColor must not run before Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorPickButton : MonoBehaviour {

    public Image ButtonImage;

    ColorPurchase m_colorPurchase;

    // Use this for initialization
    void Start () {
        m_colorPurchase = GetComponentInParent<ColorPurchase>();
    }

    public void SelectVehicleColor() {
        bool isColorOwned = m_colorPurchase.IsColorOwned(gameObject);

        if (isColorOwned) {
            if (m_colorPurchase.PlayerProxy) {
                PlayerProfile profile = m_colorPurchase.PlayerProxy.LocalPlayerProfile;
                if (profile) {
                    // The swatch's own Image colour is the value stored and applied; ButtonImage
                    // is not read here.
                    profile.CurrentSelectedSkinColor = gameObject.GetComponent<Image>().color;
                }

                GameObject vehicle = m_colorPurchase.PlayerProxy.LocalVehicle;
                if (vehicle) {
                    vehicle.GetComponent<VehicleSkinSwapper>().SetColor(gameObject.GetComponent<Image>().color);
                }
            }
        } else {
            m_colorPurchase.TryToBuyColor(gameObject);
        }
    }

}
