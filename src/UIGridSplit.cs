/*
 * Lets the player pick a count from 0 to maxCount with the wheel or the keyboard while the panel
 * is open; it also holds a starmap view target and per-planet size levels. value is the picked
 * count and u the same count as a fraction of maxCount, and each input updates both. A click or
 * cancel closes through UIRoot.CloseGridSplit, which is told whether any input changed the count
 * that frame. Opening turns off the ResizeDrag event, and closing turns it back on, guarded by the
 * static opened flag.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIGridSplit : ManualBehaviour
{
	// The starmap view the split holds: its field of view, distance and target.
	public float wantedViewFov = 60f;

	public double wantedViewDistance;

	public StarmapViewTarget currentTarget;

	// How many levels smaller each planet of the viewed star is drawn, in the order of star.planets.
	public int[] sizeLevels = new int[0];

	public void SetTarget(PlanetData planet, StarData star)
	{
		// The target is cleared only when planet and star are both null.
		this.currentTarget = (planet == null && star == null) ? null : new StarmapViewTarget(planet, star);
	}

	// A moon is drawn a level smaller than a planet; the focused and the local planet at the base level.
	public void RecalculateSizeLevels(int baseLevel, StarData star, PlanetData focusPlanet, PlanetData localPlanet)
	{
		if (star == null || star.planets == null)
		{
			this.sizeLevels = new int[0];
			return;
		}
		this.sizeLevels = new int[star.planets.Length];
		for (int i = 0; i < star.planets.Length; i++)
		{
			PlanetData planet = star.planets[i];
			bool shown = planet != null && (planet == focusPlanet || planet == localPlanet);
			// With base level 2, an unfocused moon gets 3 and a planet 2; null slots get the base
			// level.
			this.sizeLevels[i] = baseLevel + ((!shown && planet != null && planet.orbitAroundPlanet != null) ? 1 : 0);
		}
	}

	public override void _OnOpen()
	{
		UIGridSplit.opened = true;
		Log.NEventDisable(new NEvent.EType[]
		{
			NEvent.EType.ResizeDrag
		});
		this.tipGroup.SetActive(true);
		this.keypadInput = 0;
		this.keypadCool = 0f;
		// A background wider than 200 is shrunk to 180 and the slider to 170, keeping their
		// heights.
		if (this.bgRect.rect.width > 200f)
		{
			this.bgRect.sizeDelta = new Vector2(180f, this.bgRect.rect.height);
			this.sliderImg.rectTransform.sizeDelta = new Vector2(170f, this.sliderImg.rectTransform.rect.height);
		}
	}

	public override void _OnClose()
	{
		if (UIGridSplit.opened)
		{
			UIGridSplit.opened = false;
			Log.NEventEnable(new NEvent.EType[]
			{
				NEvent.EType.ResizeDrag
			});
		}
		Input.ResetInputAxes();
		if (Input.mouseScrollDelta.y != 0f && VFInput._shift || VFInput._alt)
		{
			Input.ResetInputAxes();
		}
	}

	public override void _OnUpdate()
	{
		int key = -1;
		// The wheel paths work only with a non-empty stack and a locked cursor.
		if (this.stackCount > 0 && Cursor.lockState == CursorLockMode.Locked && (Input.mouseScrollDelta.y > 0f || VFInput.grave))
		{
			// Wheel up first wraps u below 0.95, then advances it by a step that grows with
			// stackCount / maxCount, the current value and maxCount, wrapping into 0..1. With
			// stackCount 10, maxCount 100 and value 3, the step is 0.1 × 2 × 2 × 1.01 = 0.404.
			while (this.u > 0.95)
			{
				this.u -= 1.0;
			}
			this.u += (double)this.stackCount / (double)this.maxCount * (double)Math.Max(1, (this.value + 1) / 2) * 2.0 * (double)Mathf.Max(1.01f, (float)this.maxCount / 1000f);
			while (this.u > 1.0)
			{
				this.u -= 1.0;
			}
			while (this.u < 0.0)
			{
				this.u += 1.0;
			}
			this.value = this.fastround((double)this.maxCount * this.u);
			key = 107;
			Input.ResetInputAxes();
		}
		if (this.stackCount > 0 && Cursor.lockState == CursorLockMode.Locked && (Input.mouseScrollDelta.y < 0f || VFInput._grave))
		{
			// u drops by 0.01 or to just under the current value's fraction, whichever is lower,
			// and is clamped at 0.
			this.u = Math.Max(0.0, Math.Min(this.u - 0.01, (double)this.value / (double)this.maxCount - 1E-05));
			this.value = this.fastround((double)this.maxCount * this.u);
			key = 109;
			Input.ResetInputAxes();
		}
		// A backspace from the previous frame (keypadInput -1) blanks valueText once; the flag is
		// cleared either way.
		if (this.keypadInput != 0)
		{
			if (this.keypadInput == -1)
			{
				this.valueText.text = "";
			}
			this.keypadInput = 0;
		}
		for (int i = 0; i < 10; i++)
		{
			if (VFInput.GetKeyDown(48 + i))
			{
				// A digit press appends to value, so 12 then 5 gives 125. If that exceeds
				// maxCount, maxCount is subtracted until it fits, so 125 with a maxCount of 100
				// becomes 25. Only the first pressed digit in a frame is taken.
				int num = this.value * 10 + i;
				if (num <= this.maxCount)
				{
					key = 48 + i;
					this.value = num;
					this.u = (double)this.value / (double)this.maxCount;
					this.keypadInput = i + 1;
					break;
				}
				int num2 = num;
				while (num2 > this.maxCount)
				{
					num2 -= this.maxCount;
				}
				if (num2 > this.maxCount)
				{
					break;
				}
				key = 48 + i;
				this.value = num2;
				this.u = (double)this.value / (double)this.maxCount;
				this.keypadInput = i + 1;
				break;
			}
			// keypadCool counts down by frame time while a digit is held. Below -0.28 the digit is
			// appended again and the counter resets to -0.02, giving about one repeat per 0.26 s.
			if (VFInput.GetKey(48 + i))
			{
				if (this.keypadCool < -0.28f)
				{
					int num3 = this.value * 10 + i;
					if (num3 <= this.maxCount)
					{
						this.value = num3;
						this.u = (double)this.value / (double)this.maxCount;
					}
					else
					{
						int num4 = num3;
						while (num4 > this.maxCount)
						{
							num4 -= this.maxCount;
						}
						if (num4 <= this.maxCount)
						{
							this.value = num4;
							this.u = (double)this.value / (double)this.maxCount;
						}
					}
					this.keypadCool = -0.02f;
				}
				else
				{
					this.keypadCool -= Time.deltaTime;
				}
			}
		}
		if (VFInput.GetKeyDown(258))
		{
			key = 48;
			// Toggles between 0 and maxCount.
			this.value = ((this.value == 0) ? this.maxCount : 0);
			this.u = (double)(((this.value == 0) ? 0 : this.maxCount) / this.maxCount);
		}
		if (VFInput.GetKeyDown(259))
		{
			this.keypadInput = -1;
			key = 259;
			// Drops the last digit, so 125 becomes 12, and marks valueText for blanking next
			// frame.
			this.value /= 10;
			this.u = (double)this.value / (double)this.maxCount;
		}
		if (VFInput.GetKeyDown(91))
		{
			key = 94;
			// Three quarters, rounded down: 10 becomes 7.
			this.value = (int)Math.Floor((double)(3f * (float)this.value / 4f));
			this.u = (double)this.value / (double)this.maxCount;
		}
		if (VFInput.GetKeyDown(93))
		{
			key = 125;
			// Four thirds, rounded down and capped at maxCount: 7 becomes 9.
			this.value = Math.Min(this.maxCount, (int)Math.Floor((double)(4f * (float)this.value / 3f)));
			this.u = (double)this.value / (double)this.maxCount;
		}
		if (VFInput._rightClick)
		{
			Input.ResetInputAxes();
		}
		if (VFInput.onClick)
		{
			// A click closes with false and cancel with true; the second argument is true only
			// when no key changed the count this frame. The mouse or escape input is then
			// consumed.
			UIRoot.instance.CloseGridSplit(false, key == -1);
			VFInput.UseMouseLeft();
		}
		if (VFInput.onCancel)
		{
			UIRoot.instance.CloseGridSplit(true, key == -1);
			VFInput.UseEscape();
		}
	}

	/// <summary>
	/// Rounds half away from zero: 2.5 gives 3 and -2.5 gives -3.
	/// </summary>
	public int fastround(double x)
	{
		return (int)(x + Math.Sign(x) * 0.5);
	}

	[SerializeField]
	public Text valueText;

	[SerializeField]
	public RectTransform bgRect;

	[SerializeField]
	public Image sliderImg;

	[SerializeField]
	public GameObject tipGroup;

	public int maxCount;

	public int value;

	public int stackCount;

	public static bool opened;

	/// <summary>
	/// Last digit typed plus one, -1 after a backspace, 0 otherwise.
	/// </summary>
	public int keypadInput;

	public float keypadCool;

	/// <summary>
	/// value as a fraction of maxCount, kept within 0..1 by the wheel paths.
	/// </summary>
	public double u;
}
