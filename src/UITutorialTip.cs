/*
 * Keeps the tutorial tip entries that are on screen. PopupTutorialTip adds one entry per tutorial
 * and function pair, taking it from entryPool before instantiating the prefab. CloseTip,
 * CloseFunctionTip and RecycleTip put entries back into the pool, hidden. Once the tutorial
 * window's readTime reaches 0.5, each update sets every entry's fade target and, while a listed
 * cursor function is set, hides the tips of low tutorial ids. Entries are stacked by how many
 * entries were in entryShowed when their ids were set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GALRIDOR;

public class UITutorialTip : ManualBehaviour
{
    public UITutorialWindow tutorialWindow;

    [SerializeField] public UITutorialTipEntry entryPrefab;

    public List<UITutorialTipEntry> entryPool;
    public List<UITutorialTipEntry> entryShowed;

    /// <summary>
    /// The vertical step between stacked entries; an entry's y is -26 times the count of shown
    /// entries.
    /// </summary>
    public const float kEntryHeight = 26f;

    public static UITutorialTip instance;



    public override void _OnCreate()
    {
        instance = this;
    }

    public override void _OnDestroy()
    {
        
    }

    public override bool _OnInit()
    {
        return true;
    }

    public override void _OnFree()
    {
        
    }

    public override void _OnOpen()
    {
        
    }

    public override void _OnClose()
    {
        
    }

    public override void _OnUpdate()
    {
        if (tutorialWindow.readTime >= 0.5f)
        {
            Determine();
        }
    }

    public override void _OnLateUpdate()
    {
        
    }

    public void Determine()
    {
        for (int i = 0; i < entryShowed.Count; i++)
        {
            // Every entry is dimmed to 0.3 while the current tutorial is not enabledActive and the
            // window's proto is not inEventActive.
            if (!UITutorialManager.instance.currentTutorial.enabledActive && !tutorialWindow.tutorialProto.inEventActive)
            {
                entryShowed[i].fadeTarget = 0.3f;
            }
            else
            {
                // Tips of tutorial ids up to 2000 are hidden while any of cursor functions 5, 6 or
                // 7 is set, and shown again once none is set.
                if (entryShowed[i].tutorialId <= 2000)
                {
                    if (UIRoot.instance.uiGame.cursorFunction5 != null || UIRoot.instance.uiGame.cursorFunction6 != null || UIRoot.instance.uiGame.cursorFunction7 != null)
                    {
                        entryShowed[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        entryShowed[i].gameObject.SetActive(true);
                    }
                }
                entryShowed[i].fadeTarget = 1;
            }
        }
    }

    /// <summary>
    /// Looks up each entry's name again among its proto's tips by function id and repositions the
    /// entry, since the width may change. The scan stops at the smallest of TipCount and the two
    /// arrays' lengths, and an entry with no matching tip keeps its text.
    /// </summary>
    public void OnLanguageChange()
    {
        for (int i = 0; i < entryShowed.Count; i++)
        {
            TutorialProto proto = LDB.tutorials.Select(entryShowed[i].tutorialId);
            if (proto != null)
            {
                for (int i2 = 0; (i2 < proto.TipCount && i2 < proto.TipNames.Length && i2 < proto.TipTexts.Length); i2++)
                {
                    if (proto.TipFunctionIds[i2] == entryShowed[i].functionId)
                    {
                        entryShowed[i].nameText.text = proto.TipNames[i2].Translate();
                        entryShowed[i].RefreshPos();
                        break;
                    }
                }
            }
        }
    }

    public void SetPositionL()
    {
        foreach (UITutorialTipEntry entry in entryShowed)
        {
            // Only the sign of x changes; an entry moves at its next RefreshPos.
            entry.x = Mathf.Abs(entry.x);
        }
    }

    public void SetPositionR()
    {
        foreach (UITutorialTipEntry entry in entryShowed)
        {
            entry.x = -Mathf.Abs(entry.x);
        }
    }

    /// <summary>
    /// Unless forcePopup is set, a tip on a planet needs loaded local data and a planet controller.
    /// Tutorial ids above 2000 also need at least one of items 1801 or 1802 and one of items 1803
    /// or 1804 in global storage. Other ids need loaded local data. A pair already shown adds
    /// nothing. Even with forcePopup, a new tip needs the window's proto to be inEventActive.
    /// </summary>
    public void PopupTutorialTip(int tutorialId, int functionId, int color, ref string overrideText, bool forcePopup)
    {
        if (!forcePopup && GameMain.localPlanet != null)
        {
            if (!GameMain.data.localLoaded)
            {
                return;
            }

            if (GameMain.localPlanet.controller == null)
            {
                return;
            }
        }

        if (!forcePopup && tutorialId > 2000)
        {
            if (StorageComponent.globalStorage.GetItemCount(1801) == 0 && StorageComponent.globalStorage.GetItemCount(1802) == 0)
            {
                return;
            }
            if (StorageComponent.globalStorage.GetItemCount(1803) == 0 && StorageComponent.globalStorage.GetItemCount(1804) == 0)
            {
                return;
            }
        }
        else
        {
            if (!GameMain.data.localLoaded && !forcePopup)
            {
                return;
            }
        }

        bool popup = true;
        foreach (UITutorialTipEntry entry in entryShowed)
        {
            if (entry.tutorialId == tutorialId && entry.functionId == functionId)
            {
                popup = false;
                break;
            }
        }

        if (popup)
        {
            if (!tutorialWindow.tutorialProto.inEventActive)
            {
                return;
            }
            
            if (entryPool.Count > 0)
            {
                // A pooled entry is taken from the front, listed as shown, given its ids and text,
                // then activated and put back under this tip.
                UITutorialTipEntry pooledEntry = entryPool[0];
                entryPool.RemoveAt(0);
                entryShowed.Add(pooledEntry);
                pooledEntry.SetTutorialId(tutorialId, functionId, color, ref overrideText);
                pooledEntry.gameObject.SetActive(true);
                pooledEntry.transform.SetParent(transform, false);
                return;
            }
            // A new entry is given its ids before it is added to entryShowed, and its parentTip is
            // set after that.
            UITutorialTipEntry newEntry = Object.Instantiate(entryPrefab, transform);
            newEntry.SetTutorialId(tutorialId, functionId, color, ref overrideText);
            newEntry.parentTip = this;
            entryShowed.Add(newEntry);
        }
    }

    public void BringToFront()
    {
        foreach (var entry in entryShowed)
        {
            // Sibling order decides drawing order, so these entries are drawn above their
            // siblings, or below them in SendToBack.
            entry.transform.SetAsLastSibling();
        }
    }

    public void SendToBack()
    {
        foreach (var entry in entryShowed)
        {
            entry.transform.SetAsFirstSibling();
        }
    }

    public void CloseTip(int tutorialId)
    {
        // The loop walks backwards because RecycleTip removes entries from entryShowed during it.
        for (int i = entryShowed.Count - 1; i >= 0; i--)
        {
            UITutorialTipEntry entry = entryShowed[i];
            if (entry.tutorialId == tutorialId)
            {
                RecycleTip(entry);
            }
        }
    }

    public void CloseFunctionTip(int functionId)
    {
        for (int i = entryShowed.Count - 1; i >= 0; i--)
        {
            UITutorialTipEntry entry = entryShowed[i];
            if (entry.functionId == functionId)
            {
                RecycleTip(entry);
            }
        }
    }

    /// <summary>
    /// A null tip or one not shown is ignored, so closing a tip twice changes nothing.
    /// </summary>
    public void RecycleTip(UITutorialTipEntry tip)
    {
        if (tip == null)
        {
            return;
        }
        int index = entryShowed.IndexOf(tip);
        if (index == -1)
        {
            return;
        }
        entryShowed.RemoveAt(index);
        entryPool.Add(tip);
        tip.gameObject.SetActive(false);
        tip.transform.SetParent(transform, false);
    }
}
