/*
 * Holds a purchasable-item prefab reference and a canvas transform.
 */
using UnityEngine;

public class StoreSampleLogic : MonoBehaviour
{
    public GameObject inGamePurchasableItemPrefab;
    public Transform canvasTransform;
}
