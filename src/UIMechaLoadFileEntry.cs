/*
 * One row in the mecha file list, holding the path, name and thumbnail of a saved file. Its load
 * button reads the file into a shared appearance. If the appearance and the asset built from it
 * are both valid, it hands them to the mecha editor, resets undo and redo, and refreshes the mecha
 * windows. The delete button asks for confirmation before removing the file, and the explore
 * button opens the file's folder. Whenever a file has gone missing, the owning load group is told
 * to rebuild the list.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIMechaLoadFileEntry : ManualBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public UIMechaEditor mechaEditor;
    public UIMechaLoadGroup loadGroup;
    public RectTransform rectTrans;
    public RawImage thumbnailImage;
    public CanvasGroup blackMaskCanvas;
    public Text nameText;
    public Text propText;
    public RectTransform buttonGroup;
    public RectTransform loadButtonTrans;
    public Button maskButton;
    public Button loadButton;
    public Button exploreButton;
    public Button deleteButton;
    [NonSerialized] public int index;
    [NonSerialized] public bool isBuiltin;
    [NonSerialized] public string filePath;
    [NonSerialized] public string mechaName;
    [NonSerialized] public Texture2D thumbnailTex;
    /// <summary>
    /// Static, so every entry loads into the same appearance object, and the editor then copies
    /// from it by ref.
    /// </summary>
    public static MechaAppearance tmpApr;
    public bool pointerIn;
    public float pointInTime;
    public double lastClickTime;
    public RectTransform RectTrans { get { return rectTrans; } }

    // The load group makes each entry once with _OnCreate (then keeps it, freed or not): its buttons are joined here.
    public override void _OnCreate()
    {
        loadButton.onClick.AddListener(OnLoadButtonClick);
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

    public override void _OnOpen()
    {
        
    }

    public override void _OnClose()
    {
        
    }

    public override void _OnUpdate()
    {
        
    }

    /// <summary>
    /// Runs only when the load button's TestTempState returns true. Each failed stage shows the
    /// load-failed popup: an invalid appearance, an invalid asset built from it, or no editor.
    /// </summary>
    public void OnLoadButtonClick()
    {
        _loadfilepath = filePath;
        if (loadButton.TestTempState())
        {
            // The stored path is taken and cleared before loading, so a later click starts from
            // the entry's current filePath.
            string filepath1 = _loadfilepath;
            _loadfilepath = "";
            if (System.IO.File.Exists(filepath1))
            {
                MechaAppearance.LoadFromFile(filepath1, ref tmpApr);
                if (tmpApr.Valid())
                {
                    MechaBoneAsset nmesh = tmpApr.GetNewMechaAsset();
                    if (nmesh.IsValid())
                    {
                        if (mechaEditor != null)
                        {
                            mechaEditor.temper.DataFromApr(ref tmpApr);
                            UIMechaComponentPanel temper = mechaEditor.temper;
                            // The group flags follow the parts of the loaded appearance: a valid
                            // head turns on the head group, non-null engines the body group, a
                            // valid waist the wing groups and a valid tail the tail group.
                            temper.mode = 0;
                            temper.use_head_group = tmpApr.head.isValid;
                            temper.use_body_group = tmpApr.engines != null;
                            temper.use_wing_groups = tmpApr.waist.isValid;
                            temper.use_tail_group = tmpApr.tail.isValid;
                            mechaEditor.nmesh = nmesh;
                            mechaEditor.OnNMeshChangedInternal();
                            // Undo and redo are reset after the new asset is installed, so earlier
                            // edits can't be replayed onto the loaded mecha.
                            mechaEditor.ResetUndoRedo();
                            UIRoot.instance.uiGame.RefreshAllMechaWindows();
                        }
                        else
                        {
                            Debug.LogError("mechaEditor == null");
                            UIRoot.instance.popText.OnLoadFileFailed();
                        }
                    }
                    else
                    {
                        UIRoot.instance.popText.OnLoadFileFailed();
                    }
                }
                else
                {
                    UIRoot.instance.popText.OnLoadFileFailed();
                }
            }
            else
            {
                // The file vanished after the list was built. The button state is reverted and the
                // whole list is rebuilt, which drops this entry.
                RevertMessageTempState();
                loadGroup.RefreshFileEntries();
            }
        }
    }

    public void OnExploreButtonClick()
    {
        try
        {
            // The folder path is wrapped in quotes so a directory with spaces reaches the program
            // as one argument. Any failure to start it is only logged as a warning.
            System.Diagnostics.Process.Start("explorer.exe", "\"" + System.IO.Path.GetDirectoryName(filePath) + "\"");
        }
        catch(Exception e)
        {
            Debug.LogWarning(e);
        }
    }

    /// <summary>
    /// The path is stored in _delfilepath for the confirm callback, which reads it later in
    /// DoDelete. If the file is already gone, the list is just refreshed.
    /// </summary>
    public void OnDeleteButtonClick()
    {
        _delfilepath = filePath;
        if (System.IO.File.Exists(_delfilepath))
        {
            UIMessageBox uIMessageBox = UIMessageBox.Show("确定删除该文件？".Translate(), "确定".Translate(), "取消".Translate(), 0, delegate
            {
                DoDelete();
            }, delegate
            {
            });
        }
        else
        {
            loadGroup.RefreshFileEntries();
        }
    }

    public void OnPointerEnter(PointerEventData pointer)
    {
        pointerIn = true;
        pointInTime = Time.time;
    }

    public void OnPointerExit(PointerEventData pointer)
    {
        pointerIn = false;
        pointInTime = 0;
    }
    /// <summary>
    /// Clears hover tracking when the application loses focus, so the entry doesn't stay marked as
    /// hovered.
    /// </summary>
    public void OnApplicationFocus(bool focus)
    {
        if (!focus)
        {
            pointerIn = false;
            pointInTime = 0;
        }
    }

    public void OnMaskButtonClick()
    {
        DoLoad();
    }

    public void DoLoad()
    {
        OnLoadButtonClick();
    }

    /// <summary>
    /// Clears the stored path first, and deletes only if the file still exists, since it may have
    /// gone while the dialog was open. The list is refreshed in either case.
    /// </summary>
    public void DoDelete()
    {
        string filepath = _delfilepath;
        _delfilepath = "";
        if (System.IO.File.Exists(filepath))
        {
            System.IO.File.Delete(filepath);
        }
        if (loadGroup != null)
        {
            loadGroup.RefreshFileEntries();
        }
    }

    public void RevertMessageTempState()
    {
        loadButton.SetStateNormal();
    }

    /// <summary>
    /// These hold the path between a click and its handling. RefreshFileEntries resets both to
    /// empty each time it reuses an entry.
    /// </summary>
    public string _loadfilepath = "";
    public string _delfilepath = "";
}
