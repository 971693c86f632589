/*
 * Heads the mecha editor with the name of the part currently open in the inspector, plus the
 * colour cards. The name is reread on create, on a height change and on an appearance change.
 * Opening the title also opens the colour cards.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

public class UIMechaTitleGroup : ManualBehaviour
{
    public UIMechaEditor mechaEditor;
    public RectTransform rectTrans;
    public UnityEngine.UI.Button mainButton;
    public Text nameText;
    public UIMechaColorCards colorCards;

    public float _height;
    public float _posY;
    /// <summary>
    /// Only a changed height rereads the name.
    /// </summary>
    public float height { get { return _height; } set { var cache = _height; _height = value; if (cache != value) RefreshNameText(); } }
    public float posY { get { return _posY; } set { var cache = _posY; _posY = value; if (cache != value) { rectTrans.anchoredPosition = new Vector2(-3, _posY); } } }

    public override void _OnCreate()
    {
        base._OnCreate();
        RefreshNameText();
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

    public override void _OnOpen()
    {
        base._OnOpen();
        colorCards._Open();
    }

    public override void _OnClose()
    {
        base._OnClose();
    }

    public override void _OnUpdate()
    {
    }

    // A new appearance: the name, the colours its cards show and paint, and the editor's model of its armor.
    public void OnAppearanceChange()
    {
        RefreshNameText();
        colorCards.colorTarget = mechaEditor.mechaAppearance;
        colorCards.RefreshColorCards();
        mechaEditor.SetupArmorModel();
    }

    public void RefreshNameText()
    {
        // Reads the inspector's partId, so the inspector must already be assigned when this runs,
        // including when it is called from _OnCreate.
        var part = mechaEditor.mainPlayer.mecha.parts.Find(mechaEditor.inspector.partId);
        nameText.text = part.name;
    }
}
