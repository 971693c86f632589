using UnityEngine;
using UnityEngine.EventSystems;

// A button of the main menu: a press on it clicks its UIButton.
public class UIMainMenuButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public UIButton button;

	public RectTransform rectTrans;

	public bool isPointerDown;

	public void OnPointerDown(PointerEventData eventData)
	{
		this.isPointerDown = true;
		if (this.button != null && !this.button.disabled)
		{
			this.button.onClick.Invoke(this.button.data);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		this.isPointerDown = false;
	}
}
