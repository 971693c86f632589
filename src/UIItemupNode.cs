/*
 * Holds the state of one item popup node: the panel that owns it, its icon and text widgets, its
 * tweens, and counts and a timer.
 */
using System;
using GALRIDOR;
using UnityEngine;
using UnityEngine.UI;

public class UIItemupNode : ManualBehaviour
{
    /// <summary>
    /// Popup sets this to the panel that made the node.
    /// </summary>
    public UIItemup itemup;

    public RectTransform trans;

    [SerializeField]
    public Image itemIconImage;

    [SerializeField]
    public Text itemNameText;

    [SerializeField]
    public Text getNumText;

    [SerializeField]
    public Text totalNumText;

    public Tweener[] tweeners;

    [SerializeField]
    public TweenSizeDelta sizeTween;

    [NonSerialized]
    public int itemId;

    public int getCount;

    public int prevCount;

    public int totalCount;

    public float displayCount;

    public float time;

    [NonSerialized]
    public bool fadeOutCalled;
}
