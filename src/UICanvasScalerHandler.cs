/*
 * Keeps a canvas scaler with a minimum and maximum height, the applied height and a static layout
 * height.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ExecuteInEditMode makes this component's Unity callbacks run in the editor as well as in play
/// mode.
/// </summary>
[ExecuteInEditMode]
public class UICanvasScalerHandler : MonoBehaviour
{
	public CanvasScaler canvasScaler;

	public int minHeight;

	public int maxHeight;

	public bool refreshInEditor;

	public int appliedHeight;

	public static int _uiLayoutHeight_config;
}
