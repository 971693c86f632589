/*
 * A collapsible panel shell for the mecha editor. Its lifecycle overrides only call the base
 * class, and the fold and expand buttons each flip the same expand flag. Setting posY moves the
 * panel, while height is stored with no further effect.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

public class UIMechaTempGroup : ManualBehaviour
{
    public UIMechaEditor mechaEditor;
    public RectTransform rectTrans;
    [SerializeField] public UnityEngine.UI.Button foldButton;
    [SerializeField] public UnityEngine.UI.Button expandButton;
    public RectTransform foldButtonTrans;
    public RectTransform expandButtonTrans;
    public GameObject foldGroup0;

    public float _height;
    public float _contentHeight;
    public int height0;
    public float _posY;
    public float height { get { return _height; } set { _height = value; } }
    /// <summary>
    /// The X offset stays at -3; only a changed Y rewrites the anchored position.
    /// </summary>
    public float posY { get { return _posY; } set { var cache = _posY; _posY = value; if (cache != value) { rectTrans.anchoredPosition = new Vector2(-3, _posY); } } }
    public bool expand;
    /// <summary>
    /// The panel counts as fully expanded once its height reaches its own anchored Y.
    /// </summary>
    public bool fullExpanded { get { return height >= GetComponent<RectTransform>().anchoredPosition.y; } }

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
        // These listeners are removed in _OnUnregEvent. If a listener were added twice, one click
        // would flip expand twice and leave it unchanged.
        foldButton.onClick.AddListener(OnFoldButtonClick);
        expandButton.onClick.AddListener(OnExpandButtonClick);
    }

    public override void _OnUnregEvent()
    {
        base._OnUnregEvent();
        foldButton.onClick.RemoveListener(OnFoldButtonClick);
        expandButton.onClick.RemoveListener(OnExpandButtonClick);
    }

    public override void _OnOpen()
    {
        base._OnOpen();
    }

    public override void _OnClose()
    {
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

}
