/*
 * Shows a count tip for one item: a row per store with its count and a total, or a calculating
 * placeholder while entryDatas is null. SetTip picks the item and filter and clears entryDatas
 * when either one changes. Refresh lays out the rows from top to bottom from entryDatas and, with
 * no astro filter, from the player's package, delivery package and mecha reactor storage, then
 * sizes the frame to fit. While the tip is enabled, changes in the player's two packages call
 * Refresh again, but only once entryDatas is set.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class UIStorageCountTip : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
    public RectTransform rectTrans;
    [SerializeField]
    public GameObject infoGo;
    [SerializeField]
    public GameObject calculatingTipGo;
    [SerializeField]
    public Text totalCountText;
    [SerializeField]
    public UIStorageCountTipEntry[] entries;
    public long[] entryDatas;

    public int itemId;

    public int astroFilter;

    public bool isPointerEnter;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnEnable()
    {
        var mianPlayer = GameMain.mainPlayer;
        if (mianPlayer != null)
        {
            // Subscribed on enable and removed on disable and destroy, so events do not reach a
            // hidden or destroyed tip.
            mianPlayer.package.onStorageChange += this.OnStorageChange;
            if (mianPlayer.deliveryPackage != null)
            {
                mianPlayer.deliveryPackage.onStorageChange += this.OnStorageChange;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDisable()
    {
        var mianPlayer = GameMain.mainPlayer;
        if (mianPlayer != null)
        {
            mianPlayer.package.onStorageChange -= this.OnStorageChange;
            if (mianPlayer.deliveryPackage != null)
            {
                mianPlayer.deliveryPackage.onStorageChange -= this.OnStorageChange;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        var mainPlayer = GameMain.mainPlayer;
        if (mainPlayer != null)
        {
            mainPlayer.package.onStorageChange -= this.OnStorageChange;
            var deliveryPackage = mainPlayer.deliveryPackage;
            if (deliveryPackage != null)
            {
                deliveryPackage.onStorageChange -= this.OnStorageChange;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
        // The placeholder stays until entryDatas is assigned.
        if (this.entryDatas == null)
        {
            this.infoGo.SetActive(false);
            this.calculatingTipGo.SetActive(true);
            return;
        }
        this.calculatingTipGo.SetActive(false);
        this.infoGo.SetActive(true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh()
    {
        if (this.itemId == 0)
        {
            return;
        }
        long num = 0L;
        // Layout cursor: it starts 12 below the top and moves down as each shown row is placed.
        float y_Pos = -12f;
        // Refresh needs entryDatas to be non-null. The last three entries are kept for the
        // player's stores, so at most entries.Length - 3 data rows show.
        for (int i = 0; i < this.entryDatas.Length; i++)
        {
            if (i >= this.entries.Length - 3)
            {
                break;
            }
            num += this.entryDatas[i];
            this.entries[i].Refresh(this.entryDatas[i], ref y_Pos);
        }
        // An astroFilter below 1 adds the player's own stores to the total; otherwise the rows end
        // with a 6-pixel gap instead.
        if (astroFilter < 1)
        {
            int num2 = GameMain.mainPlayer.package.TryGetItemCount(this.itemId);
            int num3 = (GameMain.mainPlayer.deliveryPackage != null) ? GameMain.mainPlayer.deliveryPackage.TryGetItemCount(this.itemId) : 0;
            int num4 = (GameMain.mainPlayer.mecha != null) ? GameMain.mainPlayer.mecha.reactorStorage.TakeableItemCount(this.itemId) : 0;
            num4 = ((num2 + num3 + num4 > 0) ? num4 : 0);
            if (num2 > 0)
            {
                num += (long)num2;
                this.entries[this.entries.Length - 1].Refresh((long)num2, ref y_Pos);
            }
            if (num3 > 0)
            {
                num += (long)num3;
                this.entries[this.entries.Length - 2].Refresh((long)num3, ref y_Pos);
            }
            if (num4 > 0)
            {
                num += (long)num4;
                this.entries[this.entries.Length - 3].Refresh((long)num4, ref y_Pos);
            }
        }
        else
        {
            y_Pos -= 6f;
        }
        // Example: two rows 20 tall with pivot 0.5 move the cursor from -12 to -52, which gives a
        // frame of 60 by 30 + 52 = 82.
        y_Pos *= -1f;
        this.totalCountText.text = num.ToString();
        this.rectTrans.sizeDelta = new Vector2(60f, 30f + y_Pos);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnStorageChange()
    {
        if (this.entryDatas != null)
        {
            this.Refresh();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTip(int _itemId, int _astroFilter, Transform _parent)
    {
        if (this.itemId != _itemId || this.astroFilter != _astroFilter)
        {
            // Only a new item or filter discards the data, so reopening the same tip keeps its
            // last counts.
            this.entryDatas = null;
            this.itemId = _itemId;
            this.astroFilter = _astroFilter;
        }
        // worldPositionStays is false, so the tip keeps its local layout under the new parent.
        this.rectTrans.SetParent(_parent, false);
        this.rectTrans.localScale = new Vector3(1f, 1f, 1f);
        // The pivot sits at bottom center, so the tip grows upward from its anchored point.
        this.rectTrans.pivot = new Vector2(0.5f, 0f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerEnter(PointerEventData eventData)
    {
        this.isPointerEnter = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerExit(PointerEventData eventData)
    {
        this.isPointerEnter = false;
    }
}
