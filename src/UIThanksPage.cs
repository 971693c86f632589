/*
 * Drives the glow of one credits page and, for a special first page, scrolls its texts. Each frame
 * it advances time and writes _Fade into this page's own material copy. Inside the show window the
 * value comes from a curve; outside it, from a once-per-second pulse. On a special index-0 page
 * the texts rise by scrollSpeed per second from textsOriPos. Once time reaches moveLength, the
 * credits turn-page event is invoked every frame, once per text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public class UIThanksPage : MonoBehaviour
{
	[SerializeField] public UICredits credits;
	[NonSerialized] public int index;
	public Text[] texts;
	
	[SerializeField] public float fadeTarget = 0.04f;
	[SerializeField] public float showTime = 8f;
	[SerializeField] public AnimationCurve glowDuringShowTime;
	
	public Material mat;
	[NonSerialized] public float time = 0f;

	[NonSerialized] public Vector2 textsOriPos;
	
	public bool isSpecial;
	[SerializeField] public float scrollSpeed;
	[SerializeField] public float moveLength;
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
		// A copy of the material, so this page's _Fade does not affect other images sharing it.
		mat = Instantiate(GetComponent<Image>().material);
		GetComponent<Image>().material = mat;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnEnable()
	{
		// Reset on both enable and disable, so every showing starts at time 0 with no glow.
		mat.SetFloat("_Fade", 0f);
		time = 0f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisable()
	{
		mat.SetFloat("_Fade", 0f);
		time = 0f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		// While readyToExit is set and index is within the page count, time and glow stay frozen.
		if(VFInput.readyToExit && index < credits.pages.Length)
		{
			return;
		}
		time += Time.deltaTime;
		float p;
		if(time < 0.9f || time > showTime)
		{
			// Uses the fractional part f of Time.time: exp(2f − 1.8) runs from about 0.165 at f =
			// 0 to about 1.22 just before f = 1, then drops back.
			p = Mathf.Exp(2f * (Time.time - (int)Time.time) - 1.8f);
		}
		else
		{
			p = glowDuringShowTime.Evaluate(time);
		}
		mat.SetFloat("_Fade", p);
		if(index == 0)
		{
			for(int i = 0; i < texts.Length; ++i)
			{
				if(isSpecial)
				{
					texts[i].rectTransform.anchoredPosition = 
					textsOriPos + Vector2.up * scrollSpeed * time;
					
					if(time >= moveLength)
					{
						credits.turnPageEvent.Invoke();
					}
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetTextsPosition()
	{
		if(index == 0)
		{
			for(int i = 0; i < texts.Length; ++i)
			{
				if(isSpecial)
				{
					texts[i].rectTransform.anchoredPosition = textsOriPos;
				}
			}
		}
	}
}
