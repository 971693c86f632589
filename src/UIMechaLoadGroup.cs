/*
 * A foldable panel that lists the .clmecha files in the mecha save folder as a pool of reusable
 * entry rows. Opening it collapses the panel and rebuilds the list. Each frame, the update eases
 * the shown height toward the full list height or a 30-unit collapsed strip. The late update then
 * moves the fold and expand buttons to the panel's current edge. Closing it only runs the entries'
 * close callbacks and keeps their objects for the next open.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

public class UIMechaLoadGroup : ManualBehaviour
{
    public UIMechaEditor mechaEditor;
    public RectTransform rectTrans;
    [SerializeField] public Button foldButton;
    [SerializeField] public Button expandButton;
    public RectTransform foldButtonTrans;
    public RectTransform expandButtonTrans;
    public GameObject foldGroup0;
    [SerializeField] public UIMechaLoadFileEntry fileEntryPrefab;
    public List<UIMechaLoadFileEntry> fileEntries;

    public float _height;
    public float height { get => _height; set => _height = value; }
    public float _contentHeight;
    public float _posY;
    public float posY { get => _posY; set => _posY = value; }
    public bool expand;
    public RectTransform RectTrans { get { return rectTrans; } }
    /// <summary>
    /// True only while expanded and the fold button sits below posY + height + the rect's height,
    /// so a panel still animating open doesn't count as full.
    /// </summary>
    public bool fullExpanded => expand && foldButtonTrans.anchoredPosition.y < posY + height + rectTrans.sizeDelta.y;
    
    public override void _OnCreate()
    {
        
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

    public override void _OnRegEvent()
    {
        
    }

    public override void _OnUnregEvent()
    {
        
    }

    /// <summary>
    /// Always reopens collapsed, and positions the buttons before rebuilding the entries.
    /// </summary>
    public override void _OnOpen()
    {
        expand = false;
        UpdateTopButtons();
        RefreshFileEntries();
    }

    public override void _OnClose()
    {
        FreeFileEntries();
    }

    public override void _OnUpdate()
    {
        // Moves 30% of the remaining gap each frame, so the speed depends on the frame rate. For
        // example, from 30 toward 300 it reaches 111 after one frame, then 167.7.
        _contentHeight = Mathf.Lerp(_contentHeight, expand ? height : 30, 0.3f);
        DynamicScreen.SetRect(rectTrans, posY, _contentHeight);
    }

    public override void _OnLateUpdate()
    {
        UpdateTopButtons();
    }
    
    public void UpdateTopButtons()
    {
        // The size is set to 200 when fully expanded and 0 otherwise. The fold button is shifted
        // by that size.
        RectTrans.SetSizeDelta(1, fullExpanded ? 200 : 0);

        foldButtonTrans.SetAnchoreY(0);
        if (rectTrans.sizeDelta.y > 0) foldButtonTrans.AddOffsetMaxY(rectTrans.sizeDelta.y);
        if (fullExpanded) foldButtonTrans.AddOffsetMaxY(0);

        // While not fully expanded, the expand button is offset by the animated _contentHeight, so
        // it rides the moving edge of the panel.
        expandButtonTrans.SetAnchoreY(0);
        if (fullExpanded) expandButtonTrans.AddOffsetMaxY(0);
        else expandButtonTrans.AddOffsetMaxY(_contentHeight);

    }

    public void OnFoldButtonClick()
    {
        OnExpandButtonClick();
    }

    /// <summary>
    /// When fully expanded this toggles; in any other state it only expands and re-pivots the
    /// button. Cursor.lockState is captured and restored, so the steps in between can't change it.
    /// </summary>
    public void OnExpandButtonClick()
    {
        UnityEngine.CursorLockMode temp = Cursor.lockState;
        if (fullExpanded)
        {
            expand = !expand;
        }
        else
        {
            DynamicScreen.SetPivot(expandButtonTrans, posY, 0, _contentHeight, 0f, height + 100f);
            expand = true;
        }
        Cursor.lockState = temp;
    }

    /// <summary>
    /// Reuses pooled entries instead of destroying them. Rows past the file count stay hidden.
    /// </summary>
    public void RefreshFileEntries()
    {
        if(fileEntries == null)
        {
            fileEntries = new List<UIMechaLoadFileEntry>();
        }
        int count = 0;
        try
        {
            string savePath = UnityGame.SaveMechaPath.TrimEnd('/');
            // If the save folder doesn't exist, nothing is touched: the entries and height keep
            // their old values.
            if (Directory.Exists(savePath))
            {
                // Every pooled entry is hidden and blanked first, so one left over from a longer
                // earlier list can't show a stale file.
                for (int i = 0; i < fileEntries.Count; i++)
                {
                    fileEntries[i].isBuiltin = false;
                    fileEntries[i].filePath = "";
                    fileEntries[i].mechaName = "";
                    fileEntries[i].rectTrans.gameObject.SetActive(false);
                }
                // Only files directly in the folder are listed, not those in subfolders.
                var files = DirectoryInfoExt.GetFiles(new DirectoryInfo(savePath), "*.clmecha", SearchOption.TopDirectoryOnly);
                int cnt = files.Length;
                // Only the shortfall is instantiated. For example, with 3 entries and 5 files, 2
                // new ones are made and run through create, init and open once.
                if (fileEntries.Count < cnt)
                {
                    int cnt2 = cnt - fileEntries.Count;
                    for (int i = 0; i < cnt2; i++)
                    {
                        var entry = Instantiate(fileEntryPrefab, rectTrans, false);
                        // Each new row goes 60 units below the previous one, using the count
                        // before it is added. The first row sits at -30 and the second at -90.
                        entry.RectTrans.anchoredPosition = new Vector2(0, -30 - 60 * fileEntries.Count);
                        fileEntries.Add(entry);

                        entry._OnCreate();
                        entry._OnInit();

                        entry._OnOpen();
                    }
                }
                for (int i = 0; i < cnt; i++)
                {
                    fileEntries[i].filePath = files[i].FullName.Replace("\\", "/");
                    fileEntries[i].mechaName = Path.GetFileNameWithoutExtension(files[i].Name);
                    fileEntries[i].rectTrans.gameObject.SetActive(true);
                    fileEntries[i].pointerIn = false;
                    fileEntries[i].pointInTime = 0;
                    fileEntries[i].lastClickTime = 0;
                    fileEntries[i]._loadfilepath = "";
                    fileEntries[i]._delfilepath = "";
                    fileEntries[i].RevertMessageTempState();
                    // Names that start with this fixed prefix get a 1-based position number. For
                    // example, index 2 shows as "3. " plus the name.
                    if (fileEntries[i].mechaName.StartsWith("我的MECHA"))
                        fileEntries[i].nameText.text = i + 1 + ". " + fileEntries[i].mechaName;
                    else
                        fileEntries[i].nameText.text = fileEntries[i].mechaName;
                    count = i + 1;
                }
                // 60 units per row, so 4 files give a height of 240. Because this runs after the
                // loop, an exception part way through leaves the old height.
                height = count * 60;
            }
        }
        catch (Exception e)
        {
            // Errors from the file system or the entries are logged as warnings and not rethrown,
            // so the list may be left partly filled.
            Debug.LogWarning(e);
        }
    }
    /// <summary>
    /// Only runs the entries' close, free and destroy callbacks. The GameObjects and the list stay
    /// for reuse, while DestroyFileEntries actually destroys them and empties the list.
    /// </summary>
    public void FreeFileEntries()
    {
        for (int i = 0; i < fileEntries.Count; i++)
        {
            fileEntries[i]._OnClose();
            fileEntries[i]._OnFree();
            fileEntries[i]._OnDestroy();
        }
    }

    public void DestroyFileEntries()
    {
        for (int i = 0; i < fileEntries.Count; i++)
        {
            Destroy(fileEntries[i].gameObject);
        }
        fileEntries.Clear();
    }
}
