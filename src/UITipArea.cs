/*
 * Invoke clones a prefab under this transform, activates it and returns its RectTransform.
 */
using UnityEngine;

public class UITipArea : MonoBehaviour
{
	public RectTransform Invoke(Component prefab)
	{
		Component tip = Object.Instantiate<Component>(prefab, base.transform);
		tip.gameObject.SetActive(true);
		return tip.transform as RectTransform;
	}
}
