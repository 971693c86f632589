/*
 * Opens a storage count tip once the pointer has rested on this object for 0.2 seconds. It removes
 * the tip 0.3 seconds after the pointer has left both this object and the tip. The tip is a new
 * instance of the prefab, parented to this transform and pinned 15 above it while the pointer
 * stays.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;

public class UIStorageCountTipTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
    public UIStorageCountTip tip;
    [System.NonSerialized]
    public UIStorageCountTip thisTipRef;

    public int itemId;

    public int astroFilter;

    public bool showTip;

    public bool isPointerEnter;

    public float enterTime;

    public float exitTime;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDisable()
    {
        this.CloseTip();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LateUpdate()
    {
        if (this.isPointerEnter)
        {
            // exitTime follows the last frame the pointer was inside, so the 0.3-second grace
            // counts from the moment it left.
            this.exitTime = Time.time;
            if (!this.showTip)
            {
                if (Time.time - this.enterTime > 0.2f)
                {
                    this.showTip = true;
                    this.thisTipRef = Object.Instantiate<UIStorageCountTip>(this.tip);
                    this.thisTipRef.SetTip(this.itemId, this.astroFilter, base.transform);
                    return;
                }
            }
            else
            {
                this.thisTipRef.rectTrans.anchoredPosition = new Vector2(0f, 15f);
            }
            return;
        }
        // Moving onto the tip keeps it open. Once the pointer is off both, the tip is destroyed
        // and the flags reset, so the next hover creates a new one.
        if (this.thisTipRef != null && !this.thisTipRef.GetComponent<UIStorageCountTip>().isPointerEnter && Time.time - this.exitTime > 0.3f)
        {
            Object.Destroy(this.thisTipRef.gameObject);
            this.CloseTip();
            this.thisTipRef = null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerEnter(PointerEventData eventData)
    {
        this.isPointerEnter = true;
        this.enterTime = Time.time;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerExit(PointerEventData eventData)
    {
        this.isPointerEnter = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CloseTip()
    {
        this.showTip = false;
        this.isPointerEnter = false;
    }
}
