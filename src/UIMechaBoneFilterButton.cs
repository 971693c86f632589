using UnityEngine;
using UnityEngine.UI;

// A button of the filter panel's list: one per filter of the selected bone.
public class UIMechaBoneFilterButton : MonoBehaviour
{
	public Button button;
	public VoxelFilter filter;
	public int index;
	public UIMechaBoneInspectorFilter parent;

	public void SetPosition(int i)
	{
		(this.transform as RectTransform).anchoredPosition = new Vector2(0f, -24f * i);
	}

	public void RemoveClick()
	{
		this.button.onClick.RemoveAllListeners();
		Object.Destroy(this.gameObject);
	}
}
