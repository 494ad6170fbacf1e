/*
 * Holds a ShopManager reference, but OnGUI draws nothing.
 */
using UnityEngine;

public class InventoryShopDebug : MonoBehaviour {

    public ShopManager sm;

    void OnGUI()
    {
    }
}
