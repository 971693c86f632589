/*
 * One row of the planet resource list: label, icon, value text and colours for the observed and
 * unobserved states. SetEmpty blanks a row and collapses its height to zero, and SetObserved
 * switches both texts between the two colours.
 */
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIResAmountEntry : MonoBehaviour
{
	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public Text labelText;

	[SerializeField]
	public Image iconImage;

	[SerializeField]
	public UIButton iconButton;

	[SerializeField]
	public Text valueText;

	[SerializeField]
	public Color normalColor;

	[SerializeField]
	public Color highlightColor;

    [SerializeField]
    public bool observed;

    [SerializeField]
    public Sprite iconHide;

    private StringBuilder wn;

	public int refId;

	public string _label;

	public string _overrideLabel;

	public Sprite iconVein;

    public StringBuilder sb
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
        }
    }

    public string valueString
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            // Null and empty values both clear the value text, so valueText never receives null.
            if (string.IsNullOrEmpty(value))
            {
                valueText.text = "";
            }
            else
            {
                valueText.text = value;
            }
        }
    }

    public string overrideLabel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIndex(int index)
	{
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetInfo(int index, string label, Sprite icon, string tip, bool highlightLabel, bool highlightValue, string strBuilderFormat)
	{
		SetIndex(index);
		_label = label;
		labelText.text = label;
		iconImage.sprite = icon;
		labelText.color = highlightLabel ? highlightColor : normalColor;
		valueText.color = highlightValue ? highlightColor : normalColor;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetObserved(bool _observed)
	{
		observed = _observed;
		// True selects normalColor and false selects highlightColor, for both the label and the
		// value.
		if (_observed)
		{
			labelText.color = normalColor;
			valueText.color = normalColor;
		}
		else
		{
			labelText.color = highlightColor;
			valueText.color = highlightColor;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEmpty()
	{
		refId = 0;
		// The stored label becomes a dash placeholder, while the visible label text is blanked.
		_label = "—";
		_overrideLabel = "";
		labelText.text = "";
		valueText.text = "";
		wn = null;
		// Keeps the current width and sets the height to 0, so an empty row takes no vertical
		// space.
		rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x, 0f);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DisplayStringBuilder()
    {
    }
}
