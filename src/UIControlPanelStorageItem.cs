/*
 * Shows one storage slot of a station in the control panel. RefreshData reads the slot's item,
 * stored count and ordered amount as fractions of its maximum, and _Update turns those fractions
 * plus the window's supply/demand value into text and two stacked bars.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIControlPanelStorageItem : MonoBehaviour
{
  public StationComponent station;
  [SerializeField] public UIControlPanelWindow masterWindow;
  [SerializeField] public UIControlPanelObjectEntry parentEntry;
  [SerializeField] public RectTransform rectTransform;
  [SerializeField] public UIButton itemButton;
  [SerializeField] public Image itemIconImage;
  [SerializeField] public Image inTransitImage;
  [SerializeField] public Image currentStorageImage;
  [SerializeField] public Text itemAmountText;
  [SerializeField] public Text logiStateText;
  [SerializeField] public CanvasGroup canvasGroup;
  public int index;
  public float inTransitRate;
  public float storageRate;
  public bool isVisible;
  public int originPosition;
  
  public void Awake()
  {
    // Lays the items out six to a row, 50 apart across and 30 apart down from -70; index 7 sits at
    // (50, -100).
    rectTransform.anchoredPosition = new Vector3((index % 6) * 50, -70 - (index / 6) * 30, 0);
    itemButton.data = index;
  }

  public void OnEnable()
  {
    UIRealtimeTip.Popup("在面板下方可点击右键修改物流需求".Translate());
  }

  public void OnDisable()
  {
    UIRealtimeTip.Popup("在面板下方可点击右键修改物流需求".Translate());
  }

  public void _Update()
  {
    logiStateText.color = new Color(1f, 1f, 1f, 0.5f);

    // Values 1 and 2 each get their own label and colour; any other value shows a dash in
    // half-transparent white.
    if (masterWindow.speakerField.supplyDemand[index] == 1) {
      logiStateText.text = $"<{"供应".Translate()}>";
      logiStateText.color = Color.green;
    }
    else if (masterWindow.speakerField.supplyDemand[index] == 2) {
      logiStateText.text = $"<{"需求".Translate()}>";
      logiStateText.color = new Color(1, 0.7f, 0.4f);
    }
    else {
      logiStateText.text = "-";
    }

    // The text is green when index equals originPosition and red otherwise; fractions 0.456 and
    // 0.3 print as 46%+30%.
    if (index == originPosition)
      itemAmountText.text = $"<color=#7CD77CFF>{inTransitRate * 100:f0}%+{storageRate * 100:f0}%</color>";
    else
      itemAmountText.text = $"<color=#D77C7CFF>{inTransitRate * 100:f0}%+{storageRate * 100:f0}%</color>";
    
    inTransitImage.rectTransform.anchoredPosition = new Vector2(0, 0);
    // The in-transit bar is 22 tall at a full fraction, and the storage bar is placed just below
    // it, so 0.5 in transit puts the storage bar at y = -10.
    inTransitImage.rectTransform.sizeDelta = new Vector2(290, inTransitRate * 22);
    currentStorageImage.rectTransform.anchoredPosition = new Vector2(0, 1 - inTransitRate * 22);
    currentStorageImage.rectTransform.sizeDelta = new Vector2(290, storageRate * 22);
  }

  public void SetVisible(bool state)
  {
    isVisible = state;
    if (!state) {
      logiStateText.text = "-";
      itemAmountText.text = "0%+0%";
      itemIconImage.sprite = null;
    }
  }

  // The item shows the station's slot of its index: its item, how full the slot is and how much is on its way.
  public void RefreshData(StationComponent station, int index)
  {
    this.station = station;
    this.index = index;
    if (index >= station.storage.Length || station.storage[index].itemId <= 0) {
      SetVisible(false);
      return;
    }
    StationStore store = station.storage[index];
    SetVisible(true);
    itemIconImage.sprite = LDB.items.Select(store.itemId)?.iconSprite;
    // Both fractions are clamped to 0..1 and are 0 when the maximum is 0. Count 300 of max 1000
    // gives 0.3, and an order above the maximum still gives 1.
    storageRate = store.max > 0 ? Mathf.Clamp01((float)store.count / store.max) : 0f;
    inTransitRate = store.max > 0 ? Mathf.Clamp01((float)store.totalOrdered / store.max) : 0f;
  }
}
