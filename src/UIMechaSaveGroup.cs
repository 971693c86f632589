/*
 * Lets the player name the current mecha design and save it as a .clmecha file under the game's
 * mecha directory. On open, both the display-name and file-name fields are seeded from the
 * template name, with a fallback built from the parts' integrity percentage. Saving builds a path
 * from the file field and validates it. On any rejection or exception it shows the error tip and
 * stops. Otherwise it stores the name on the parts and the appearance. It then writes the file
 * while a game is running, or reloads the mecha from the player's package. The error tip stays
 * visible until the next save attempt or until the panel closes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

public class UIMechaSaveGroup : ManualBehaviour
{
    public UIMechaEditor mechaEditor;
    public RectTransform rectTrans;
    public Camera snapshotCamera;
    public RenderTexture rtex;
    public Texture2D thumbnailTex;
    [SerializeField] public UnityEngine.UI.Button foldButton;
    [SerializeField] public UnityEngine.UI.Button expandButton;
    public RectTransform foldButtonTrans;
    public RectTransform expandButtonTrans;
    public GameObject foldGroup0;
    public RawImage thumbnailImage;
    public InputField nameInput;
    public InputField fileInput;
    public GameObject fileErrorTipGroup;
    public Text fileErrorTipText;
    public Text fileExistTipText;
    public Button saveButton;

    public float _height;
    public float _contentHeight;
    public int height0;
    public float _posY;
    /// <summary>
    /// Here height only stores the value and triggers no refresh.
    /// </summary>
    public float height { get { return _height; } set { _height = value; } }
    public float posY { get { return _posY; } set { var cache = _posY; _posY = value; if (cache != value) { rectTrans.anchoredPosition = new Vector2(-3, _posY); } } }
    public bool expand;
    public bool fullExpanded { get { return height >= GetComponent<RectTransform>().anchoredPosition.y; } }

    public string _savefilepath;

    public override void _OnCreate()
    {
        base._OnCreate();
    }

    public override void _OnDestroy()
    {
        base._OnDestroy();
    }

    public override bool _OnInit()
    {
        return base._OnInit();
    }

    public override void _OnFree()
    {
        base._OnFree();
    }

    public override void _OnRegEvent()
    {
        base._OnRegEvent();
        foldButton.onClick.AddListener(OnFoldButtonClick);
        expandButton.onClick.AddListener(OnExpandButtonClick);
        nameInput.onEndEdit.AddListener(OnNameInputSubmit);
        saveButton.onClick.AddListener(OnSaveButtonClick);
    }

    public override void _OnUnregEvent()
    {
        if (nameInput != null) nameInput.onEndEdit.RemoveListener(OnNameInputSubmit);
        saveButton.onClick.RemoveListener(OnSaveButtonClick);
        base._OnUnregEvent();
        foldButton.onClick.RemoveListener(OnFoldButtonClick);
        expandButton.onClick.RemoveListener(OnExpandButtonClick);
    }

    public override void _OnOpen()
    {
        base._OnOpen();
        MechaParts parts = mechaEditor.mainPlayer.mecha.parts;
        string name = parts.templateName;
        // One reserved literal name counts as no name, so it falls through to the integrity-based
        // fallback below.
        if (name == "默认名称")
            name = null;


        if (string.IsNullOrWhiteSpace(name))
            name = $"没有名字 {(parts.integrity).ToString(CultureInfo.CurrentCulture)}%";

        nameInput.text = name;
        fileInput.text = name;
    }

    public override void _OnClose()
    {
        RevertMessageTempState();
        base._OnClose();
    }

    public override void _OnUpdate()
    {
    }

    public override void _OnLateUpdate()
    {
    }

    public void UpdateTopButtons()
    {
    }

    public void OnFoldButtonClick()
    {
        expand = !expand;
    }

    public void OnExpandButtonClick()
    {
        expand = !expand;
    }

    public void OnNameInputSubmit(string str)
    {
    }

    public void OnCaptureButtonClick()
    {
        mechaEditor.modelOffset.enterHangar = true;
        mechaEditor.capture_flag = true;
    }

    public void OnSaveButtonClick()
    {
        RevertMessageTempState();
        string name = nameInput.text;
        MechaParts parts = mechaEditor.mainPlayer.mecha.parts;
        if (string.IsNullOrWhiteSpace(name))
            name = $"没有名字 {(parts.integrity).ToString(CultureInfo.CurrentCulture)}%";

        // Only the display name goes through ProcessPassablePureText; the file name is taken
        // straight from fileInput.
        name = name.ProcessPassablePureText();

        FileInfo fileInfo;
        try
        {
            // Path.GetFullPath and the FileInfo constructor can throw on malformed input. The
            // catch turns that into the error tip, including the exception message.
            fileInfo = new FileInfo(Path.GetFullPath(Path.Combine(GameConfig.mechaDir, $"{fileInput.text}.clmecha")));
            string fileName = Path.GetFileName(fileInfo.FullName).PureFilename();
            // Rejects the two reserved literal base names and any path or file name that fails the
            // passability checks. The parts are left untouched.
            if (fileName == "没有名字" || fileName == "默认名称" || !fileInfo.FullName.IsPassableFilePath() || !fileName.IsPassableFileName())
            {
                fileErrorTipGroup.SetActive(true);
                fileErrorTipText.text = "请更改存储路径".Translate();
                return;
            }
        }
        catch (Exception e)
        {
            fileErrorTipGroup.SetActive(true);
            fileErrorTipText.text = $"存储路径无效".Translate(e.Message);
            return;
        }

        // From here the save is committed: the name is assigned and the status message is set
        // before any file write.
        parts.templateName = name;
        mechaEditor.mechaAppearance.overrideName = name;
        mechaEditor.InmessageTempState($"已保存到路径：{fileInfo.FullName}");
        // Only a running game writes the file and refreshes hand items and the saved list.
        // Otherwise the mecha is reloaded from the package and its model refreshed, and no file is
        // written.
        if (GameMain.isRunning)
        {
            mechaEditor.SaveMechaToFile(fileInfo.FullName);
            mechaEditor.mainPlayer.package.UpdatePlayerAllHandItem();
            mechaEditor.DoRefreshTempList();
        }
        else
        {
            mechaEditor.mainPlayer.mecha.ReadParts(mechaEditor.mainPlayer.package);
            mechaEditor.mainPlayer.mecha.RefreshModelResource();
            mechaEditor.mainPlayer.SetArmModelDirty();
            mechaEditor.mainPlayer.ownerComponent.RefreshMechaModelParts();
        }
    }

    public void OnExploreButtonClick()
    {
        // Opens, through a file URL, the folder holding the file of the owner player's current arm
        // model.
        var path = Path.GetDirectoryName(mechaEditor.mainMecha.ownerPlayer.armModels[mechaEditor.mainMecha.ownerPlayer.armModelIndex].filePath);
        Application.OpenURL("file:///" + path);
    }

    public void DoSave()
    {
        string name = nameInput.text;
        // DoSave falls back to the current date and time, not the integrity-based name the save
        // button uses.
        if (string.IsNullOrWhiteSpace(name))
            name = DateTime.Now.ToString(CultureInfo.CurrentCulture);
        mechaEditor.DoSaveMecha(name);
    }

    public void RevertMessageTempState()
    {
        fileErrorTipGroup.SetActive(false);
    }

}
