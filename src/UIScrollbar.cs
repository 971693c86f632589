using UnityEngine;
using UnityEngine.UI;

// The game's scrollbar: its size is the share of the content that the view shows.
public class UIScrollbar : MonoBehaviour
{
	public Scrollbar scrollbar;

	public float size
	{
		get
		{
			return (this.scrollbar != null) ? this.scrollbar.size : 1f;
		}
		set
		{
			if (this.scrollbar != null)
			{
				this.scrollbar.size = Mathf.Clamp01(value);
			}
		}
	}
}
