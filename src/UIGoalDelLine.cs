using System;
using UnityEngine;
using UnityEngine.UI;

public class UIGoalDelLine : MonoBehaviour
{
	[SerializeField]
	public Image delLine;

	[SerializeField]
	public RectTransform rect;

	[NonSerialized]
	public float expandWidth;

	[NonSerialized]
	public float wantWidth;

	public float width
	{
		get
		{
			return 0f;
		}
		set
		{
		}
	}

	public Color color
	{
		get
		{
			return default(Color);
		}
		set
		{
		}
	}

	public float relatedPosY
	{
		get
		{
			return 0f;
		}
		set
		{
		}
	}

	public float height
	{
		get
		{
			return 0f;
		}
		set
		{
		}
	}

	// Where the line starts and ends as it is drawn, where it is drawn to, and how long it lives.
	[NonSerialized]
	public Vector2 satrtTPoint;

	[NonSerialized]
	public Vector2 endTPoint;

	[NonSerialized]
	public Vector2 delLinePos;

	[NonSerialized]
	public RectTransform targetRect;

	[NonSerialized]
	public float lifeTimer;

	// The line is back in its pool, free for another entry.
	[NonSerialized]
	public bool free;

	// The line leaves the entry it was drawn on.
	public void UntieGameObjectFromPool()
	{
		base.transform.SetParent(null, false);
	}

	public void Reset()
	{
	}
}
