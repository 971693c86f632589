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
	}

	public void Reset()
	{
	}
}
