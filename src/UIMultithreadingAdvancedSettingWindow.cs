/*
 * Holds the references and state for a settings window: combo boxes, rect transforms,
 * descriptions, mask texts and input buttons; colors plus fade and layout values; and a
 * CpuTopology with strategy and waiting item arrays. Of all this, only the close button is used
 * here. Registering events subscribes OnCloseButtonClick to the button, unregistering removes it,
 * and a click closes the window. The two event methods must be called in pairs, because each
 * registration adds one more subscription.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

[SuppressMessage("Performance", "CA1822:将成员标记为 static", Justification = "<挂起>")]
public class UIMultithreadingAdvancedSettingWindow : ManualBehaviour
{
    #region 外部引用注入
    [SerializeField]
    public UIOptionWindow optionWindow;

    [SerializeField]
    public UIAffinityMaskBlocksPanel affinityMaskBlocksPanel;

    [SerializeField]
    public CanvasGroup windowGroup;

    [SerializeField]
    public UIComboBox MT;

    [SerializeField]
    public UIComboBox WT;

    [SerializeField]
    public UIComboBox PW;

    [SerializeField]
    public UIComboBox FW;

    [SerializeField]
    public RectTransform windowTrans;

    [SerializeField]
    public RectTransform MTTrans;

    [SerializeField]
    public RectTransform WTTrans;

    [SerializeField]
    public RectTransform FWTrans;

    [SerializeField]
    public RectTransform PWTrans;

    [SerializeField]
    public RectTransform MTMaskTrans;

    [SerializeField]
    public RectTransform WTMaskTrans;

    [SerializeField]
    public RectTransform MTComboBoxTrans;

    [SerializeField]
    public RectTransform WTComboBoxTrans;

    [SerializeField]
    public RectTransform PWComboBoxTrans;

    [SerializeField]
    public RectTransform FWComboBoxTrans;

    [SerializeField]
    public RectTransform MTInputTrans;

    [SerializeField]
    public RectTransform WTInputTrans;

    [SerializeField]
    public RectTransform WTSmallIndexTrans;

    [SerializeField]
    public RectTransform WTBigIndexTrans;

    [SerializeField]
    public RectTransform MTMaskPanelBtnTrans;

    [SerializeField]
    public RectTransform WTMaskPanelBtnTrans;

    [SerializeField]
    public Text MTDesc;

    [SerializeField]
    public Text WTDesc;

    [SerializeField]
    public Text FWDesc;

    [SerializeField]
    public Text PWDesc;

    [SerializeField]
    public Text MTSmallMaskText;

    [SerializeField]
    public Text MTBigMaskText;

    [SerializeField]
    public Text WTSmallMaskText;

    [SerializeField]
    public Text WTBigMaskText;

    [SerializeField]
    public UIButton closeButton;

    [SerializeField]
    public UIButton MTMaskInput;

    [SerializeField]
    public UIButton WTMaskInput;

    [SerializeField]
    public UIButton WTBigIndexInput;

    [SerializeField]
    public UIButton WTSmallIndexInput;

    [SerializeField]
    public UIButton MTMaskPanelBtn;

    [SerializeField]
    public UIButton WTMaskPanelBtn;

    public Color warningColor;
    public Color normalColor;
    public Color errorColor;

    public float direction;
    public float fadeFactor;
    public float fadeTime;
    public int interval;

    public int maxInputWidth;
    #endregion

    #region 内部引擎逻辑
    public CpuTopology cpuTopology;
    public int threadIndex;
    public bool currBlockIsMainThread;
    public string indexFormat;
    public Array mainThreadStrategyArray;
    public Array workerThreadStrategyArray;
    public Array mainThreadStrategyHybridArray;
    public Array workerThreadStrategyHybridArray;
    public string[] mainThreadStrategyItems;
    public string[] workerThreadStrategyItems;
    public string[] mainThreadStrategyHybridItems;
    public string[] workerThreadStrategyHybridItems;
    public string[] frameWaitingItems;
    public string[] phaseWaitingItems;
    public bool event_lock;
    public bool isHybrid;

    /// <summary>
    /// Hidden from the Unity inspector, so it cannot be edited there even though it is public.
    /// </summary>
    [HideInInspector]
    public int busyWaitRiskLevel;
    #endregion

    // The close button closes the window.
    public override void _OnRegEvent()
    {
        // Each call adds one subscription. Registering twice without unregistering makes a single
        // click run OnCloseButtonClick twice.
        closeButton.onClick += OnCloseButtonClick;
    }

    public override void _OnUnregEvent()
    {
        // Removes one matching subscription. If none is attached, delegate removal does nothing,
        // so an extra unregister is harmless.
        closeButton.onClick -= OnCloseButtonClick;
    }

    /// <summary>
    /// The int argument is ignored. It exists only so the method matches the button's onClick
    /// delegate and can be added and removed with += and -=.
    /// </summary>
    public void OnCloseButtonClick(int obj)
    {
        // Closing is left to the base ManualBehaviour, and this class adds no cleanup of its own
        // before it.
        _Close();
    }

}
