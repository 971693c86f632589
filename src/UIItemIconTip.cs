using UnityEngine;

/// <summary>
/// The tip of a window's item icons: it comes up (after its delay, at its offset) while the pointer is on an icon
/// within its radius, and goes down when the pointer leaves.
/// </summary>
public class UIItemIconTip : MonoBehaviour
{
	public struct Option
	{
		public string keyTip;

		public float delay;

		public Vector2 offset;
	}

	public Option option;

	public float radius;

	public bool isUp;

	public void _Up()
	{
		this.isUp = true;
	}

	public void _Down()
	{
		this.isUp = false;
	}
}
