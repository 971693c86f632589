/*
 * Tilts objTrans to follow the pointer over its illustration image.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public class UIIllustrationExample : UIIllustrationObject
{
	public Transform objTrans;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnPointerHover(Vector2 pixelPos, Vector2 viewportPos, Ray mouseRay)
    {
        // Viewport 0..1 maps to 185..415 degrees of yaw and 100..300 of pitch, so the centre gives
        // (200, 300, −10).
        float x = (viewportPos.x - 0.5f) * 230f + 300f;
		float y = (viewportPos.y - 0.5f) * 200f + 200f;
		this.objTrans.localEulerAngles = new Vector3(y, x, -10f);
    }
}
