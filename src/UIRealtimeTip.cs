using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIRealtimeTip : MonoBehaviour
{
	// The angles the tips are turned by (pitch and yaw), set by the camera that shows them.
	public float uiPitch;

	public float uiYaw;

	[SerializeField]
	public RectTransform rectTrans;
	[SerializeField]
	public Text textComp;
	[SerializeField]
	public Shadow shadow;
	[SerializeField]
	public Outline outline;
	public float upSpeed;
	public float delayTime;
	public float lifeTime;
	public Vector2 posWanted;

	// A tip waits delayTime seconds where it was put, then rises at upSpeed and fades out over kFadeTime.
	public const float kFadeTime = 1f;

	public const float kUpSpeed = 40f;

	public static readonly Color normalColor = Color.white;

	public static readonly Color warningColor = new Color(1f, 0.4f, 0.3f, 1f);

	private static readonly List<UIRealtimeTip> liveTips = new List<UIRealtimeTip>();

	public Text tipText
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.textComp;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetText(string text)
	{
		if (this.textComp != null)
		{
			this.textComp.text = text;
		}
	}

	// Shows the tip where it is and starts its life; it rises after delay seconds.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void _Active(float delay)
	{
		if (this.rectTrans == null)
		{
			this.rectTrans = base.transform as RectTransform;
		}
		if (this.rectTrans != null)
		{
			this.posWanted = this.rectTrans.anchoredPosition;
		}
		this.delayTime = delay;
		this.lifeTime = UIRealtimeTip.kFadeTime;
		base.gameObject.SetActive(true);
		if (!UIRealtimeTip.liveTips.Contains(this))
		{
			UIRealtimeTip.liveTips.Add(this);
		}
	}

	// Steps one tip; false when its life is over.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool _Refresh(float dt)
	{
		if (this.delayTime > 0f)
		{
			this.delayTime -= dt;
			return true;
		}
		this.lifeTime -= dt;
		if (this.lifeTime <= 0f)
		{
			return false;
		}
		this.posWanted.y = this.posWanted.y + this.upSpeed * dt;
		if (this.rectTrans != null)
		{
			this.rectTrans.anchoredPosition = this.posWanted;
		}
		if (this.textComp != null)
		{
			Color color = this.textComp.color;
			color.a = Mathf.Clamp01(this.lifeTime / UIRealtimeTip.kFadeTime);
			this.textComp.color = color;
		}
		return true;
	}

	// A tip with the text at the pointer; a warning shows in the warning colour.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static UIRealtimeTip Popup(string text, bool isWarning = false)
	{
		GameObject gameObject = new GameObject("UIRealtimeTip", new Type[] { typeof(RectTransform) });
		UIRealtimeTip uirealtimeTip = gameObject.AddComponent<UIRealtimeTip>();
		uirealtimeTip.rectTrans = gameObject.transform as RectTransform;
		GameObject gameObject2 = new GameObject("text", new Type[] { typeof(RectTransform) });
		gameObject2.transform.SetParent(gameObject.transform, false);
		uirealtimeTip.textComp = gameObject2.AddComponent<Text>();
		uirealtimeTip.textComp.alignment = TextAnchor.MiddleCenter;
		uirealtimeTip.textComp.color = (isWarning ? UIRealtimeTip.warningColor : UIRealtimeTip.normalColor);
		uirealtimeTip.SetText(text);
		uirealtimeTip.rectTrans.anchoredPosition = Input.mousePosition;
		uirealtimeTip.upSpeed = UIRealtimeTip.kUpSpeed;
		uirealtimeTip._Active(1f);
		return uirealtimeTip;
	}

	// A tip that is put above the other tips when addToTop is set.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static UIRealtimeTip Popup(string text, bool addToTop, uint level)
	{
		UIRealtimeTip uirealtimeTip = UIRealtimeTip.Popup(text, false);
		if (addToTop)
		{
			uirealtimeTip.transform.SetAsLastSibling();
		}
		return uirealtimeTip;
	}

	// Steps every live tip and removes the ones whose life is over; the UI runner calls it once a frame.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void RefreshTips()
	{
		float unscaledDeltaTime = Time.unscaledDeltaTime;
		foreach (UIRealtimeTip uirealtimeTip in UIRealtimeTip.liveTips.ToArray())
		{
			if (uirealtimeTip == null)
			{
				UIRealtimeTip.liveTips.Remove(uirealtimeTip);
			}
			else if (!uirealtimeTip._Refresh(unscaledDeltaTime))
			{
				UIRealtimeTip.liveTips.Remove(uirealtimeTip);
				UnityEngine.Object.Destroy(uirealtimeTip.gameObject);
			}
		}
	}
}
