/*
 * Shows the state of one miner in the control panel: power supply, work state, product and speed,
 * remaining amount, cover protection and the alarm flag. SetData resolves the factory and its
 * factory and power systems from a planet id, then sets the miner id. Each frame, _OnUpdate
 * rereads the miner, its power consumer and its network from those systems to fill the texts and
 * colours, or shows a placeholder and returns early when there is no miner or factory. The alarm
 * button toggles the miner's flag through the factory system.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIControlPanelVeinCollectorPanel : ManualBehaviour
{
  [SerializeField] public Image powerIcon;
  [SerializeField] public Text powerText;
  [SerializeField] public Text stateText;
  [SerializeField] public Text coverText;
  [SerializeField] public UIButton alarmSwitchButton;
  [SerializeField] public Text alarmSwitchText;
  [SerializeField] public GameObject productGroup;
  [SerializeField] public Image productIcon;
  [SerializeField] public Text productCountText;
  [SerializeField] public UIButton productIconButton;
  [SerializeField] public Text speedText;
  [SerializeField] public RectTransform veinGroup;
  [SerializeField] public Image veinIcon;
  [SerializeField] public Text veinAmountText;
  [SerializeField] public Text veinEstText;

  [Header("Colors & Settings")]
  [SerializeField] public Color powerNormalColor;
  [SerializeField] public Color powerLowColor;
  [SerializeField] public Color powerNormalIconColor;
  [SerializeField] public Color powerLowIconColor;
  [SerializeField] public Color powerOffColor;
  [SerializeField] public Color idleColor;
  [SerializeField] public Color workNormalColor;
  [SerializeField] public Color workStoppedColor;
  [SerializeField] public Color marqueeOnColor;
  [SerializeField] public Color marqueeOffColor;

  public int _minerId;

  public PlanetFactory factory;
  public FactorySystem factorySystem;
  public PowerSystem powerSystem;
  public Player player;
  public GameData gameData;

  public StringBuilder veinAmountSB;
  public StringBuilder powerServedSB;

  /// <summary>
  /// Setting a different id calls OnMinerIdChange; setting the same id does nothing.
  /// </summary>
  public int minerId
  {
    get => _minerId;
    set {
      if (_minerId == value) {
        return;
      }
      _minerId = value;
      OnMinerIdChange();
    }
  }

  /// <summary>
  /// True only when a factory is set and it is the local planet's factory.
  /// </summary>
  public bool isLocal => factory != null && factory == gameData.localPlanet?.factory;

  public override bool _OnInit()
  {
    return true;
  }

  public override void _OnFree()
  {
    factory = null;
    factorySystem = null;
    powerSystem = null;
    player = null;
    gameData = null;
  }

  public override void _OnRegEvent()
  {

  }

  public override void _OnUnregEvent()
  {

  }

  public override void _OnOpen()
  {

  }

  public override void _OnClose()
  {

  }


  public void OnMinerIdChange()
  {
    
  }

  public override void _OnUpdate()
  {
    float num;
    double miningPower = 0.0;
    if (_minerId == 0 || factory == null) {
      powerText.text = "无连接";
      powerIcon.color = powerOffColor;
      stateText.text = "iconless".Translate();
      stateText.color = idleColor;
      coverText.text = "";
      alarmSwitchText.text = "";
      alarmSwitchButton.gameObject.SetActive(false);
      productGroup.SetActive(false);
      veinGroup.sizeDelta = new Vector2(veinGroup.sizeDelta.x, 96);
      return;
    }

    alarmSwitchButton.gameObject.SetActive(true);
    // Taken by ref, so every read below sees the live pool entry.
    ref var mineral = ref factory.factorySystem.minerPool[_minerId];
    var consumerComp = factory.powerSystem.consumerPool[mineral.pcId];
    var networkId = consumerComp.networkId;
    // A network id of 0 or below means the consumer is not on a power network.
    if (networkId <= 0) {
      powerText.text = "未连接";
      powerIcon.color = powerOffColor;
    }
    else {
      miningPower = factorySystem.minerPool[minerId].miningPower;
      // Satisfaction below 1% counts as an outage; below 99.99%, only the icon switches to the low
      // colour.
      if (miningPower < 0.0100000007450581) {
        powerText.text = "电量中断";
        powerIcon.color = powerLowColor;
        powerText.color = powerLowIconColor;
      }
      else {
        powerIcon.color = miningPower < 0.999899983406067 
          ? powerLowIconColor
          : powerNormalIconColor;
        // A network whose pool slot holds a different id is treated as an outage as well.
        if (networkId != powerSystem.netPool[networkId].id) {
          powerText.text = "电量中断";
          powerIcon.color = powerLowColor;
          powerText.color = powerLowIconColor;
        }
        else {
          powerServedSB ??= new StringBuilder();
          powerServedSB.Clear();
          // Shows satisfaction and the network's served figure, both rounded, so 0.756 prints as
          // 76%.
          powerServedSB.Append((miningPower * 100.0).ToString("F0"));
          powerServedSB.Append("%  ");
          powerServedSB.Append(powerSystem.networkServes[networkId].ToString("F0"));
          powerText.text = powerServedSB.ToString();
          powerText.color = powerNormalColor;
        }
      }
    }

    switch (mineral.type) {
      case EMinerType.None:
        stateText.text = "未检测出资源";
        stateText.color = idleColor;
        break;
      case EMinerType.Vein:
        // Remaining strength as a percent of the initial amount; below 0.01 percent the state uses
        // the stopped colour.
        num = mineral.currentStrength / (float)mineral.initialAmount * 100f;
        stateText.text = "当前储量";
        stateText.color = num < 0.00999999977648258 
          ? workStoppedColor 
          : workNormalColor;
        break;
      case EMinerType.Oil:
        if (mineral.product == null) {
          stateText.text = "产物未知";
          stateText.color = idleColor;
        }
        else {
          // The power fraction is appended in brackets only below 99.99%, rounded half up, so
          // 0.756 shows as 76.
          stateText.text = "进料" + powerSystem.networkServes[networkId] + "%" 
            + (miningPower >= 0.999899983406067 
              ? string.Empty 
              : $" [{(int)(miningPower * 100.0 + 0.5f)}%]");
          // When the miner is neither collecting nor holding product, the label and colour switch
          // to the stopped state.
          if (mineral.isCollecting || mineral.productCount > 0.0) {
            stateText.color = workNormalColor;
          }
          else {
            stateText.color = workStoppedColor;
            stateText.text = "产品堆积";
          }
        }
        break;
    }
    
    // Veins hide the product row and set the vein group to height 96; other types show the row at
    // height 64.
    if (mineral.type == EMinerType.Vein) {
      productGroup.SetActive(false);
      veinGroup.sizeDelta = new Vector2(veinGroup.sizeDelta.x, 96);
    }
    else if (mineral.product == null) {
      productGroup.SetActive(true);
      productIcon.sprite = null;
      productCountText.text = "";
      speedText.text = "";
      veinGroup.sizeDelta = new Vector2(veinGroup.sizeDelta.x, 64);
    }
    else {
      productGroup.SetActive(true);
      productIcon.sprite = LDB.items.Select(mineral.product.ID).iconSprite;
      productCountText.text = mineral.productCount > 0f 
        ? mineral.productCount.ToString("0.00") 
        : "";
      // The rate per second is speed × miningPower / 10000 on a valid network, so 20000 at full
      // power gives +2.0. A network slot with a mismatched id shows +0.0. When unconnected,
      // miningPower keeps its initial 0, so the 0.1 factor also yields +0.0.
      speedText.text = $"+{(networkId <= 0 || powerSystem.netPool[networkId].id == networkId ? mineral.speed * (miningPower * (networkId <= 0 ? 0.1 : 1.0)) / 10000.0 : 0.0):0.0}个/秒";
      veinGroup.sizeDelta = new Vector2(veinGroup.sizeDelta.x, 64);
    }

    if (mineral.type != EMinerType.None) {
      veinAmountSB ??= new StringBuilder();
      veinAmountSB.Clear();
      // Oil amounts are rates and get a per-second suffix. Only veins show an estimated depletion
      // time, formatted as hours, minutes and seconds.
      veinAmountSB.Append(mineral.amount);
      if (mineral.type == EMinerType.Oil) {
        veinAmountSB.Append("/秒");
      }
      veinAmountText.text = veinAmountSB.ToString();
      veinEstText.text = mineral.type == EMinerType.Vein 
        ? $"预计耗尽：{"今天".Translate()}{DSPGame.globalOption.gameTime.PeekRemainingTime(mineral.currentStrength, mineral.amount, float.MaxValue, mineral.teamId, player?.teamId):hh\\:mm\\:ss}" 
        : "";
    }

    // Veins whose vein type and group type need no cover skip the cover check; all others follow
    // the miner's covered flag.
    if (mineral.type == EMinerType.Vein && !VeinData.NeedCoverForProtection((EVeinType)factory.veinPool[mineral.veinId].type, factory.veinGroups[factory.veinPool[mineral.veinId].groupIndex].type)) {
      coverText.text = "此种矿脉无须建设护盾";
      coverText.color = idleColor;
    } 
    else {
      if (mineral.isCoveredByVein) {
        coverText.text = mineral.type == EMinerType.Vein
          ? "资源已由大型或超密矿机覆盖"
          : "资源已由大型或超密矿机覆盖";
        coverText.color = new Color(0.3f, 1f, 0.3f, 0.8f);
      } 
      else {
        coverText.text = "资源未受护盾保护";
        coverText.color = idleColor;
      }
    }

    alarmSwitchText.text = (factorySystem.minerPool[_minerId].alarm 
      ? "警示标识开启" 
      : "警示标识关闭");
    alarmSwitchText.color = factorySystem.minerPool[minerId].alarm 
      ? marqueeOnColor 
      : marqueeOffColor;
  }

  public void OnProductIconClick()
  {

  }

  public void OnAlarmSwitchButtonClick(int obj)
  {
    factorySystem.SetMinerAlarm(_minerId, !factorySystem.minerPool[_minerId].alarm);
  }

  /// <summary>
  /// Fetches GameMain.data on first use and stops if it is still null. Planet id 0 clears the
  /// factory, and with no factory both systems are cleared, which makes _OnUpdate show the
  /// placeholder.
  /// </summary>
  public void SetData(int _planetId, int _minerId)
  {
    if (gameData == null) {
      gameData = GameMain.data;
      if (gameData == null) {
        return;
      }
    }

    if (_planetId == 0) {
      factory = null;
    }
    else {
      factory = gameData.galaxy.planets[_planetId].factory;
    }

    if (factory == null) {
      factorySystem = null;
      powerSystem = null;
    }
    else {
      factorySystem = factory.factorySystem;
      powerSystem = factory.powerSystem;
    }
    player = gameData.mainPlayer;
    minerId = _minerId;
    _Update();
  }
}
