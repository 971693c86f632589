/*
 * Stands for one processor bit in a thread-affinity mask. SetData labels the block with its bit
 * value, and SetTrans lays it out using offsets shared with the blocks before it. _Update
 * highlights the block when its bit is set, and button clicks are forwarded to the static
 * onButtonClick.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class UIAffinityMaskBlock : MonoBehaviour
{
	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public UIButton button;

	[SerializeField]
	public Text maskText;

	/// <summary>
	/// Shared by every block, so one subscriber receives clicks from all of them.
	/// </summary>
	public static Action<int> onButtonClick;

	public int bit;

	public const int SPACING = 4;

	// The caption colours of a set and an unset bit.
	[SerializeField]
	public Color buttonTextHighlightColor = Color.black;

	[SerializeField]
	public Color buttonTextNormalColor = Color.white;

	public void OnEnable()
	{
		button.onClick.AddListener(OnButtonClick);
	}

	public void OnDisable()
	{
		button.onClick.RemoveListener(OnButtonClick);
	}

	public void SetData(int _bit, bool _useHexadecimal)
	{
		bit = _bit;
		maskText.text = "#" +  bit + ":";
		// The caption is 1 << bit: bit 5 shows "20" in hexadecimal or "100000" in binary.
		button.captionText.text = (_useHexadecimal ? (1 << bit).ToString("X") : Convert.ToString(1 << bit, 2));
	}

	public void SetTrans(int perRowCount, ref int max_x, ref int max_y)
	{
		Vector2 size = button.rectTrans.sizeDelta;
		int num = 120;
		int x = (int)(max_x + size.x + 4);
		rectTrans.anchoredPosition = new Vector2(0, -max_y);
		rectTrans.sizeDelta = new Vector2(size.x + num + 4, size.y);
		// Bits at 7 or 13 modulo perRowCount send the next block down a row. Rows use integer
		// division, times the button height plus 4; for example, bit 7 of 14 with a 30-high button
		// gives 34.
		if (bit % perRowCount == 7 || bit % perRowCount == 13)
		{
			max_x = 0;
			max_y = (int)((size.y + 4) * Mathf.Floor((float)(bit / perRowCount + 1)));
		}
		else {
			max_x = x;
			max_y = (int)((size.y + 4) * Mathf.Floor((float)(bit / perRowCount)));
		}
		button.rectTrans.anchoredPosition = new Vector2(rectTrans.rect.xMax - size.x * 0.5f, size.y * -0.5f);
	}

	public void _Update(byte mask)
	{
		if ((mask >> bit & 1) == 1)
		{
			button.highlighted = true;
			button.captionText.color = buttonTextHighlightColor;
		}
		else
		{
			button.highlighted = false;
			button.captionText.color = buttonTextNormalColor;
		}
	}

	public void OnButtonClick(int data)
	{
		if (onButtonClick != null)
		{
			onButtonClick(data);
		}
	}
}
