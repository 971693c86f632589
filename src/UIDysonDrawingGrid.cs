using UnityEngine;

// A layer's drawing grid gizmo in the editor scene.
public class UIDysonDrawingGrid : MonoBehaviour
{
	public void SetCameraRT(RenderTexture rt)
	{
	}
}
