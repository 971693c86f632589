/*
 * Holds a draggable, closable window's parts, its status, open and close notification events, drag
 * start positions and offset settings. Because it implements the pointer enter and exit handler
 * interfaces, the EventSystem sends it those pointer events.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class UIWindow : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler
{
    [SerializeField]
    public CanvasGroup m_CanvasGroup;
    [SerializeField]
    public RectTransform m_Body;
    [SerializeField]
    public RectTransform m_Title;
    [SerializeField]
    public RectTransform m_Client;
    [SerializeField]
    public Text m_TitleText;
    [SerializeField]
    public Button m_DragTrigger;
    [SerializeField]
    public Button m_CloseButton;
    [SerializeField]
    public Image m_IconImage;
    public UIWindow.EWindowStatus m_Status;
    public bool closeDestroy;
    public bool canDrag;
    /// <summary>
    /// This field is private and has no SerializeField attribute, unlike the others, so Unity does
    /// not serialize it.
    /// </summary>
    private bool internalFlag;
    public UIWindow.NotifyEvent onOpen;
    public UIWindow.NotifyEvent onClose;
    public Vector2 dragStartWindowPos;
    public Vector3 dragStartCursorPos;
    public Vector3 _prevMousePos;
    public Vector2 _min_offset_coef;
    public Vector2 _max_offset_coef;
    public Vector2 _offsetMin;
    public Vector2 _offsetMax;

    /// <summary>
    /// The named values are not contiguous and none is 0, so an unassigned m_Status holds no named
    /// status.
    /// </summary>
    public enum EWindowStatus
    {
        idle = -2,
        dragging = 2,
        streching = 4
    }
}

public partial class UIWindow
{
    /// <summary>
    /// True while the pointer is over the window (set by the pointer enter and exit events).
    /// </summary>
    public bool pointerInside;

    [System.Serializable]
    public class NotifyEvent : UnityEvent
    {
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        this.pointerInside = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        this.pointerInside = false;
    }

    // A pinned window stays open when escape closes windows.
    public bool isPinned;

    public bool active
    {
        get
        {
            return base.gameObject.activeSelf;
        }
    }

    // Closes the window: it hides and raises onClose (destroyed instead when closeDestroy is set).
    public void _Close()
    {
        if (!base.gameObject.activeSelf)
        {
            return;
        }
        base.gameObject.SetActive(false);
        if (this.onClose != null)
        {
            this.onClose.Invoke();
        }
        if (this.closeDestroy)
        {
            Object.Destroy(base.gameObject);
        }
    }
}
