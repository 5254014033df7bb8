using UnityEngine;

/// <summary>
/// Vehicle store. Ownership is read from PlayerPrefs under the vehicle's ID, with the value "Owned".
/// </summary>
public class VehicleStoreUI : InGameStoreUI {
    VehicleDesc m_vehicleTryingToBuy;

    /// <summary>
    /// An owned vehicle is selected; an unowned one opens the purchase flow.
    /// </summary>
    public void BuySelectVehicle(VehicleDesc desc) {
        if (PlayerPrefs.GetString(desc.ID) == "Owned") {
            PlayerProxy.LocalPlayerProfile.CurrentSelectedSkinID = desc.ID;
            return;
        }

        m_vehicleTryingToBuy = desc;
        ProcessClick();
    }

    public override void ProcessClick() {
        base.ProcessClick();

        if (PlayerProxy.LocalPlayerProfile.Currency >= m_vehicleTryingToBuy.Cost) {
            BuyConfirmation.SetActive(true);
            ConfirmationText.text = "Buy Vehicle for " + m_vehicleTryingToBuy.Cost + " Krystals";
        } else {
            NotAffordableObject.SetActive(true);
        }
    }

    public void ConfirmBuy() {
        PlayerProxy.LocalPlayerProfile.Currency -= m_vehicleTryingToBuy.Cost;
        PlayerPrefs.SetString(m_vehicleTryingToBuy.ID, "Owned");
        Debug.Log("You bought: " + m_vehicleTryingToBuy.Name);
    }
}
