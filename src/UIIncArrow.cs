/*
 * Shows one of three arrow sprites, sized to match, for a level from 0 to 2.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public class UIIncArrow : MonoBehaviour
{
	public int _incLevel;
	public Image arrowImage;
	public Sprite[] arrowArray;
	public Vector2[] sizeArray;

	public int incLevel
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._incLevel;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this._incLevel = value;
			// Levels below 0 or above 2 hide the GameObject; others pick the sprite and size at
			// the same index, so both arrays need at least three entries.
			if (this._incLevel < 0 || this._incLevel >= 3)
			{
				base.gameObject.SetActive(false);
				return;
			}
			base.gameObject.SetActive(true);
			RectTransformExtension.GetOrAddComponent<Image>(this.arrowImage).sprite = this.arrowArray[this._incLevel];
            ((RectTransform)this.arrowImage.transform).sizeDelta = this.sizeArray[this._incLevel];
		}
	}
}
