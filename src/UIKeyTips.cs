/*
 * Holds the key tips panel: a UIKeyTipNode prefab, two lists of nodes, links to the player, its
 * controller and the game UI, a cooldown timer with two lengths, and one named node field for each
 * input hint, grouped by context such as the package with an empty hand, build modes 0 to 4, U and
 * X with their stages, flying, the globe map and plant mode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIKeyTips : ManualBehaviour
{
    [SerializeField]
    public RectTransform rectTrans;

    /// <summary>
    /// UIKeyTipNode has a tipManager field of this type, so a node can reach back to its panel.
    /// </summary>
    [SerializeField]
    public UIKeyTipNode prefab;

    public List<UIKeyTipNode> allTips;

    public List<UIKeyTipNode> slideIns;

    public Player player;

    public PlayerController controller;

    public UIGame uiGame;

    /// <summary>
    /// kFirstCoolDown, 0.8, is more than five times kCoolDown, 0.15.
    /// </summary>
    public float cdTime;

    public const float kCoolDown = 0.15f;

    public const float kFirstCoolDown = 0.8f;

    /// <summary>
    /// These node fields are NonSerialized, so Unity neither saves nor restores them: they are null
    /// after each load until code assigns a node, and need a null check before use.
    /// </summary>
    [NonSerialized]
    public UIKeyTipNode mouseLeftInPackageEmptyHand;

    [NonSerialized]
    public UIKeyTipNode mouseRightInPackageEmptyHand;

    [NonSerialized]
    public UIKeyTipNode mouseMidInPackageSetFilter;

    [NonSerialized]
    public UIKeyTipNode shiftInPackageEmptyHand;

    [NonSerialized]
    public UIKeyTipNode ctrlInPackageEmptyHand;

    [NonSerialized]
    public UIKeyTipNode shiftTransPackageEmptyHand;

    [NonSerialized]
    public UIKeyTipNode ctrlTransPackageEmptyHand;

    /// <summary>
    /// Suffixes name the build mode and, where given, the stage, so mouseLeftInBuildMode2Stage1 is
    /// the left button hint for build mode 2 at stage 1.
    /// </summary>
    [NonSerialized]
    public UIKeyTipNode mouseRightInBuildMode0;

    [NonSerialized]
    public UIKeyTipNode mouseLeftInBuildMode1;

    [NonSerialized]
    public UIKeyTipNode mouseLeftDragInBuildMode1;

    [NonSerialized]
    public UIKeyTipNode rKeyInBuildMode1;

    [NonSerialized]
    public UIKeyTipNode rKeyInBuildMode2;

    [NonSerialized]
    public UIKeyTipNode tabInBuildMode1;

    [NonSerialized]
    public UIKeyTipNode tabInBuildMode2;

    [NonSerialized]
    public UIKeyTipNode tabGapInBuildMode1;

    [NonSerialized]
    public UIKeyTipNode plusOrMinusGapInBuildMode1;

    [NonSerialized]
    public UIKeyTipNode removeInserterInBuildMode1;

    [NonSerialized]
    public UIKeyTipNode shiftInBuildMode0;

    [NonSerialized]
    public UIKeyTipNode shiftInBuildMode1;

    [NonSerialized]
    public UIKeyTipNode shiftInBuildModeU;

    [NonSerialized]
    public UIKeyTipNode shiftInBuildModeX;

    [NonSerialized]
    public UIKeyTipNode shiftInBuildMode2;

    [NonSerialized]
    public UIKeyTipNode shiftInBuildMode3;

    [NonSerialized]
    public UIKeyTipNode ctrlInBuildMode0;

    [NonSerialized]
    public UIKeyTipNode ctrlInBuildMode1;

    [NonSerialized]
    public UIKeyTipNode mouseLeftInBuildMode2Stage0;

    [NonSerialized]
    public UIKeyTipNode mouseLeftInBuildMode2Stage1;

    [NonSerialized]
    public UIKeyTipNode mouseRightInBuildMode2Stage1;

    [NonSerialized]
    public UIKeyTipNode mouseLeftInBuildMode3Stage0;

    [NonSerialized]
    public UIKeyTipNode mouseLeftInBuildMode3Stage1;

    [NonSerialized]
    public UIKeyTipNode mouseRightInBuildMode3Stage1;

    [NonSerialized]
    public UIKeyTipNode mouseLeftInBuildModeX;

    [NonSerialized]
    public UIKeyTipNode mouseRightInBuildModeX;

    [NonSerialized]
    public UIKeyTipNode mouseLeftInBuildModeU;

    [NonSerialized]
    public UIKeyTipNode mouseRightInBuildModeU;

    [NonSerialized]
    public UIKeyTipNode upOrDownKeyInBuildModeU;

    [NonSerialized]
    public UIKeyTipNode upOrDownKeyInBuildMode2;

    [NonSerialized]
    public UIKeyTipNode leftOrRightKeyInBuildMode2;

    [NonSerialized]
    public UIKeyTipNode zeroKeyInBuildMode2;

    [NonSerialized]
    public UIKeyTipNode plusKeyInBuildMode4;

    [NonSerialized]
    public UIKeyTipNode minusKeyInBuildMode4;

    [NonSerialized]
    public UIKeyTipNode shiftKeyInBuildMode4;

    [NonSerialized]
    public UIKeyTipNode putBackKeyInHand;

    [NonSerialized]
    public UIKeyTipNode deleteKeyInHand;

    [NonSerialized]
    public UIKeyTipNode altKeyWhenFly;

    [NonSerialized]
    public UIKeyTipNode mouseRightGlobeMap;

    [NonSerialized]
    public UIKeyTipNode shiftInPlantMode;

    [NonSerialized]
    public UIKeyTipNode rKeyInPlantMode;

    /// <summary>
    /// Unlike the node fields above, handItemCounter is a public field without NonSerialized, so
    /// Unity serializes it.
    /// </summary>
    public int handItemCounter;
}
