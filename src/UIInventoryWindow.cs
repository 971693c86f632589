using UnityEngine;
using UnityEngine.UI;

public class UIInventoryWindow : ManualBehaviour
{
    [SerializeField]
    public RectTransform windowTrans;

    [SerializeField]
    public Text titleText;

    [SerializeField]
    public UIStorageGrid inventory;

    [SerializeField]
    public UIPlayerDeliveryPanel deliveryPanel;

    public GameData gameData;

    public Player player;

    public GameHistoryData history;

    public Vector2 windowOriginSize;
}
