/*
 * Draws one marker row in the control panel list: icon, id, power state, comment preview, numbered
 * comment lines and tag chips. OnSetTarget fills the row once after SetTargetData succeeds.
 * _OnUpdate refreshes the icon, count, id and power only while the marker still matches its slot
 * in the factory's digital system (its marker pool). Every text or sprite write compares first and sets hasChange only on a
 * real difference. Tags come from tagInfos: DetermineTag fixes tagCursor at the number of leading
 * used tags, and UpdateTag then lays out that many pooled tag entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

using static BeaconManager.InspectorIconsManager;

/// <summary>
/// A range of comment slots for one task: begin is the first slot number, and count is how many
/// slots follow.
/// </summary>
public struct MarkerEntryTaskInfo
{
    public bool state;
    public int begin;
    public int count;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Reset()
    {
        state = false;
        begin = 0;
        count = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CommentIsEmpty(int markerId)
    {
        return string.IsNullOrEmpty(GetMarkerComment(markerId * 200 + begin));
    }
}

/// <summary>
/// Tag text before and after truncation, plus the position and width its tag entry uses.
/// </summary>
public struct MarkerEntryTagInfo
{
    public string originTag;
    public string truncateTag;
    public Vector2 pos;
    public int width;

    public bool isUsed
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // A tag counts as used whenever its original text is non-empty.
            return !string.IsNullOrEmpty(originTag);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Reset()
    {
        // Only the texts are cleared; pos and width keep their old values until overwritten.
        originTag = null;
        truncateTag = null;
    }
}


public class UIControlPanelMarkerEntry : UIControlPanelObjectEntry
{
    public MarkerComponent marker;

    // 当map标记所在星球被改，自动改写这两个量
    public PlanetFactory factory;
    public int id; // factory 中的id




    [SerializeField] public Image markerIcon;
    [SerializeField] public UIButton markerIconButton;
    [SerializeField] public Image colorImage;
    [SerializeField] public UIButton colorImageButton;
    [SerializeField] public Text markerIdText;

    [SerializeField] public Text headerText;
    [SerializeField] public RectTransform taskRect;
    [SerializeField] public Text countText;
    [SerializeField] public UIToggle previewToggle;
    [SerializeField] public UIParseableText previewText;

    [SerializeField] public RectTransform commentGroup;
    [SerializeField] public UIParseableText commentText;
    [SerializeField] public Image thumbIconImage0;
    [SerializeField] public Image thumbIconImage1;
    [SerializeField] public Image thumbIconImage2;
    [SerializeField] public Image thumbIconImage3;

    [SerializeField] public UIControlPanelMarkerTagEntry tagEntryPrefab;
    [SerializeField] public List<UIControlPanelMarkerTagEntry> tagEntries;
    [SerializeField] public RectTransform tagGroupRect;

    [SerializeField] public Image powerSignImage;
    [SerializeField] public Image stateImage;
    [SerializeField] public UIButton viewToTargetButton;

    /// <summary>
    /// taskCursor selects which taskInfos entry UpdateComment and DetermineComment draw.
    /// </summary>
    public MarkerEntryTaskInfo[] taskInfos;
    public int taskCursor;

    /// <summary>
    /// tagCursor holds the used-tag count after DetermineTag, and UpdateTag reuses it as the pool
    /// index while it runs.
    /// </summary>
    public MarkerEntryTagInfo[] tagInfos;
    public int tagCursor;

    public StringBuilder sb;
    public float headerTextWidthLimit;
    public TextGenerationSettings headerTextSettings;
    /// <summary>
    /// Non-breaking space that pads numbers below 100 in comment lines.
    /// </summary>
    public const char nbsp = (char)0x00A0;



    public bool isLocal
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            if (marker == null) return false;
            return marker.isLocal;
        }
    }
    public override bool isTargetDataValid
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return marker != null && marker.isValid; }
    }


    /* ------------------ OVERRIDE ------------------ */

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
        // The width is read once at creation, and the generation settings measure header text
        // against that width.
        headerTextWidthLimit = (headerText.transform as RectTransform).rect.width;
        headerTextSettings = headerText.GetGenerationSettings(new Vector2() { x = headerTextWidthLimit, y = 0 });
        
        sb = new StringBuilder(200);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
        
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
    {
        // The row's view and colour buttons call their handlers (the missing prefab would hold them).
        viewToTargetButton.onClick += OnViewToTargetButtonClick;
        colorImageButton.onClick += OnColorSelectButtonClick;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
    {
        viewToTargetButton.onClick -= OnViewToTargetButtonClick;
        colorImageButton.onClick -= OnColorSelectButtonClick;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        if (marker == null || marker.marker == null)
            return;

        // The per-frame refresh runs only for a local marker whose pool entry at id still equals
        // the held marker, so a moved or replaced marker isn't drawn from stale data.
        if(isLocal && marker.marker.Equals(factory.digitalSystem.markers.buffer[id]))
        {
            UpdatePower();

            // Each field compares before writing and sets hasChange only when something changed.
            if (markerIcon.sprite != markerIconSprite[marker.marker.icon])
            {
                markerIcon.sprite = markerIconSprite[marker.marker.icon];
                hasChange = true;
            }

            if (countText.text != $"{taskCursor}: ")
            {
                countText.text = $"{taskCursor}: ";
                hasChange = true;
            }

            if (markerIdText.text != id.ToString())
            {
                markerIdText.text = id.ToString();
                hasChange = true;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnSetTarget()
    {
        if (SetTargetData() != null)
        {
            gameObject.SetActive(true);
            // The icon and page index are reset before the local check, so a non-local or stale
            // target shows no icon.
            markerIcon.sprite = null;
            currentPageIndex = -1;

            if (isLocal)
            {

                // If the pool slot no longer holds this marker, the row stays active but is left
                // unfilled.
                if (!marker.marker.Equals(factory.digitalSystem.markers.buffer[id]))
                    return;

                markerIcon.sprite = markerIconSprite[marker.marker.icon];

                countText.text = $"{taskCursor}: ";
                markerIdText.text = $"{id}";

                UpdatePower();

                UpdateComment(); // when marker title changed,
                UpdateTag();     // when tag changed.
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnUnsetTarget()
    {
        ClearTargetData();
    }


    /*  !! Determine Task !!
     *  The determine of task is right now put in UIControlPanelWindow.
     */

    // below code check task again.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DetermineComment()
    {
        // The task area is hidden when the current task's comment is empty.
        taskRect.gameObject.SetActive(!taskInfos[taskCursor].CommentIsEmpty(marker.id));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DetermineTag()
    {
        // Counts the leading used tags and stops at the first empty one; later slots are reset
        // even if they held text. For tags a, b, empty, c, the cursor is 2, and slots 2 and 3 are
        // cleared.
        int total = tagInfos.Length;
        int i = 0;
        for(; i<total;++i)
        {
            if(string.IsNullOrEmpty(tagInfos[i].originTag))
            {
                break;
            }
        }

        tagCursor = i;
        while(i<total)
        {
            tagInfos[i].Reset();
            i++;
        }
    }
    


    #region UpdateTask
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdatePower()
    {
        // if reach here, marker is set.
        // and basically is not moving during a frame.
        PowerConsumerComponent component = this.factory.powerSystem.consumerPool[marker.marker.entityId];
        // With a network, currEnergyRatio * 3.99 is truncated to sprite index 0 to 3 for ratios
        // from 0 to 1, so 0.6 gives 2 and 1.0 gives 3. Without a network, sprite 4 is used.
        if(component.networkId > 0)
            powerSignImage.sprite = EUIUtils.powerNetworkConditions[(int)(component.currEnergyRatio * 3.99f)];
        else
            powerSignImage.sprite = EUIUtils.powerNetworkConditions[4];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateStateImage()
    {
        // if reach here, marker is set.
        // and basically is not moving during a frame.
        stateImage.sprite = null;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateComment()
    {
        // just draw it again and again
        sb.Clear();
        EUIUtils.GenerateWholeCellTexts(sb, factory, marker, 50);
        // GenerateWholeCellTexts writes into the cleared shared builder. The builder is then
        // cleared and reused for the comment lines.
        if (previewText.text != sb.ToString())
        {
            previewText.text = sb.ToString();
            hasChange = true;
        }

        // draw from taskInfos
        // only 20 chars will be draw per line
        // we need ( 200 - value ) space for the head.
        sb.Clear();
        if (taskInfos[taskCursor].count > 0)
        {
            // Each comment key is marker.id * 200 + slot number; for marker 3 and slot 5 the key
            // is 605.
            int begin = taskInfos[taskCursor].begin;
            int end = taskInfos[taskCursor].begin + taskInfos[taskCursor].count;
            for (; begin < end; ++begin)
            {
                // Slot numbers below 100 get a non-breaking space on each side, so 7 is written as
                // space, 7, space.
                sb.Append(begin >= 100 ? begin.ToString() : nbsp + begin.ToString() + nbsp);
                sb.Append(": ");
                sb.Append(GetMarkerComment(marker.id * 200 + begin));
                sb.Append(EUIUtils.NEW_LINE);
            }
        }
        if (commentText.text != sb.ToString())
        {
            commentText.text = sb.ToString();
            hasChange = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateTag()
    {
        // The used-tag count is read before tagCursor is reset to 0, because CreateOrGetTagEntry
        // advances it; after the loop it equals the count again. DetermineTag has to run first.
        int count = tagCursor;
        tagCursor = 0;
        for (int i = 0; i < count; ++i)
        {
            UIControlPanelMarkerTagEntry entry = CreateOrGetTagEntry();
            entry.gameObject.SetActive(true);
            entry.tagInfo = tagInfos[i];
            entry.UpdateTag();
        }
        for (int i = tagCursor; i < tagEntries.Count; ++i)
            tagEntries[i].gameObject.SetActive(false);
    }
    #endregion

    #region OnEvent

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnViewToTargetButtonClick(int obj)
    {
        // Only a marker with data is passed to the master window's ViewToMarker.
        if (marker.marker != null)
        {
            marker.entry.masterWindow.ViewToMarker(marker);
        }
    }

    // can be placed into base
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnColorSelectButtonClick(int obj)
    {
        if (isLocal)
        {
            UIRoot.instance.uiGame.colorPicker.SetForce(marker.marker.colorIndex, OnColorPanelPickerReturn);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnColorPanelPickerReturn(int colorIndex)
    {
        // Every copy stores the colour index cast to a byte. A local marker also updates its
        // factory pool slot, so the change is kept there.
        marker.colorIndex = (byte)colorIndex;
        if (isLocal)
        {
            marker.marker.colorIndex = (byte)colorIndex;
            factory.digitalSystem.markers.buffer[id].colorIndex = (byte)colorIndex;

            colorImage.color = EUIUtils.markerColors[colorIndex];
        }
        else
        {
            marker.marker.colorIndex = (byte)colorIndex;
            colorImage.color = EUIUtils.markerColors[colorIndex];
        }
    }

    /*
     *  Thumbnail layout
     * [1x0][2,3x0][0x0,x1,x2,x3][1x3][2,3x3]
     */
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetThumbnailLayout()
    {
        // Image0 spans two cells from cell 0. Image1 and image3 share cell (2, 3), at (76, -100),
        // and image2 sits in cell 1.
        SetIconRect(thumbIconImage0.transform as RectTransform, 0, 0, 1);
        SetIconRect(thumbIconImage1.transform as RectTransform, 2, 3, 0);
        SetIconRect(thumbIconImage2.transform as RectTransform, 1, 0, 0);
        SetIconRect(thumbIconImage3.transform as RectTransform, 2, 3, 0);
    }
    // 0x0,x1,x2,x3
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetIconsLayout()
    {
        // Four one-cell icons side by side in cells 0 to 3.
        SetIconRect(thumbIconImage0.transform as RectTransform, 0, 0, 0);
        SetIconRect(thumbIconImage1.transform as RectTransform, 1, 0, 0);
        SetIconRect(thumbIconImage2.transform as RectTransform, 2, 0, 0);
        SetIconRect(thumbIconImage3.transform as RectTransform, 3, 0, 0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetIconRect(RectTransform rct, int x, int y, int w)
    {
        // The cell math: 34 units per cell with an (8, 2) offset, a width of 32 plus 34 for each
        // extra cell, drawn at 0.8125 scale.
        rct.localPosition = new Vector3(34 * x + 8, -34 * y + 2);
        rct.sizeDelta = new Vector2(32 + 34 * w, 32);
        rct.localScale = new Vector3(0.8125f, 0.8125f);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool SetImageIcon(Image image, int icon)
    {
        // Returns true only when the sprite changed, which also marks the row as changed.
        if (image.sprite != EUIUtils.markerIconSprite[icon])
        {
            image.sprite = EUIUtils.markerIconSprite[icon];
            hasChange = true;
            return true;
        }
        return false;
    }




    [MethodImpl(MethodImplOptions.NoInlining)]
    public UIControlPanelMarkerTagEntry CreateOrGetTagEntry()
    {
        // Reuses a pooled entry when one remains past the cursor. Otherwise it instantiates a new
        // entry, parents it under the tag group at the origin and adds it to the pool. Both paths
        // advance tagCursor.
        if(tagCursor < tagEntries.Count)
            return tagEntries[tagCursor++];
        UIControlPanelMarkerTagEntry obj = Instantiate(tagEntryPrefab);
        obj.transform.SetParent(tagGroupRect);
        obj.rect.localPosition = Vector3.zero;
        obj.gameObject.SetActive(true);
        tagEntries.Add(obj);
        tagCursor++;

        return obj;
    }

    #endregion
}
