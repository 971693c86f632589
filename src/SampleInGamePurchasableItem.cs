/*
 * Holds three UI Text references for an item's title, price and owned status.
 */
using UnityEngine;

public class SampleInGamePurchasableItem : MonoBehaviour
{
    public UnityEngine.UI.Text titleUIElement;
    public UnityEngine.UI.Text priceUIElement;
    public UnityEngine.UI.Text ownedUIElement;
}
