using UnityEngine;

public class VehicleSkinSwapper : MonoBehaviour
{
    /// <summary>
    /// Paints every renderer of the vehicle and its active parts.
    /// </summary>
    public void SetColor(Color color)
    {
        foreach (Renderer vehicleRenderer in GetComponentsInChildren<Renderer>())
        {
            vehicleRenderer.material.color = color;
        }
    }
}
