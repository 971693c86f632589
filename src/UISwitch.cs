/*
 * Draws an on/off switch, toggled by a UIButton click, whose thumb and bar color ease toward the
 * current state each frame. isOn is the single state; the target properties derive the thumb x and
 * bar color from it, and Update lerps the shown values toward them. SetToggle changes the state
 * and tells onToggle listeners unless event_lock is set. SetToggleNoEvent, the on setter and
 * SetUIValue change the state silently. In every case the visuals follow through Update.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public class UISwitch : MonoBehaviour
{
    public UIButton uiButton;

    public RectTransform selfRectTrans;

    public RectTransform thumbRailRectTrans;

    public RectTransform thumbRectTrans;

    public Image thumbImg;

    public Image barImg;

    public Color onBarColor;

    public Color offBarColor;

    public float lerpSpeed;

    public float _thumbPosX;

    public bool isOn;

    private Action<bool> wl;

    public bool event_lock;

    // Whether the switch is on.
    public bool active
    {
        get
        {
            return this.isOn;
        }
    }

    public float targetThumbPosX
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (this.isOn)
            {
                // The thumb rests at the right or left end of the rail: for a rail 40 wide, x is
                // 20 when on and -20 when off.
                return this.thumbRailRectTrans.sizeDelta.x * 0.5f;
            }
            return -this.thumbRailRectTrans.sizeDelta.x * 0.5f;
        }
    }

    public float thumbPosX
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this._thumbPosX;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this._thumbPosX = value;
            if (this.thumbRectTrans != null)
            {
                this.thumbRectTrans.anchoredPosition = new Vector2(value, 0f);
            }
        }
    }

    public Color targetSwitchBarColor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (!this.isOn)
            {
                return this.offBarColor;
            }
            return this.onBarColor;
        }
    }

    public Color switchBarColor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (this.barImg != null)
            {
                return this.barImg.color;
            }
            // Without a bar image the color reads as clear and writes are dropped.
            return Color.clear;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            if (this.barImg != null)
            {
                this.barImg.color = value;
            }
        }
    }

    public event Action<bool> onToggle
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add
        {
            // Lock-free add: combine with the current list and retry if another thread replaced wl
            // in between, so no concurrent subscription is lost.
            Action<bool> action = this.wl;
            Action<bool> action2;
            do
            {
                action2 = action;
                Action<bool> value2 = (Action<bool>)Delegate.Combine(action2, value);
                action = Interlocked.CompareExchange<Action<bool>>(ref this.wl, value2, action2);
            }
            while (action != action2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove
        {
            // Same retry loop, here removing the listener.
            Action<bool> action = this.wl;
            Action<bool> action2;
            do
            {
                action2 = action;
                Action<bool> value2 = (Action<bool>)Delegate.Remove(action2, value);
                action = Interlocked.CompareExchange<Action<bool>>(ref this.wl, value2, action2);
            }
            while (action != action2);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
        this.uiButton.onClick += this.OnClick;
        // Snaps to the state at start, so the switch does not animate from whatever thumb value
        // was stored.
        this.thumbPosX = this.targetThumbPosX;
        this.switchBarColor = this.targetSwitchBarColor;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        if (this.uiButton != null)
        {
            this.uiButton.onClick -= this.OnClick;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
        // Moves deltaTime * lerpSpeed of the remaining gap each frame; with lerpSpeed 10 at 60
        // frames per second that is about a sixth. A fraction of 1 or more snaps, since Lerp
        // clamps it.
        this.thumbPosX = Mathf.Lerp(this._thumbPosX, this.targetThumbPosX, Time.deltaTime * this.lerpSpeed);
        this.switchBarColor = Color.Lerp(this.switchBarColor, this.targetSwitchBarColor, Time.deltaTime * this.lerpSpeed);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetToggleNoEvent(bool _isOn)
    {
        this.isOn = _isOn;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetToggle(bool _isOn)
    {
        // No change means no event.
        if (this.isOn == _isOn)
        {
            return;
        }
        this.isOn = _isOn;
        // event_lock mutes listeners while still changing the state.
        if (!this.event_lock && this.wl != null)
        {
            this.wl(this.isOn);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClick(int obj)
    {
        this.SetToggle(!this.isOn);
    }

    public bool on
    {
        get { return this.isOn; }
        set { this.SetToggleNoEvent(value); }
    }

	// The switch's value: 1 on, 0 off.
	public int value
	{
		get { return this.isOn ? 1 : 0; }
	}

	// The switch shows the value, and tells nobody.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetUIValue(int _value)
	{
		this.SetToggleNoEvent(_value != 0);
	}
}
