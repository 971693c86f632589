/*
 * Animates a loading splash: two scrolling noise textures, and three bodies A, B and C that pull
 * on each other, bounce apart on contact and lose speed, with connector bars stretched between
 * each pair. Update advances the noise offset, resolves pairwise contacts with Collide, and then
 * moves positions in two half steps around a velocity update. It finally places, rotates, scales
 * and blinks the connector images. Open and Close toggle the object and record the state in
 * states[0]. The noise offset is static, so all instances share it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class UIGameLoadingSplash : MonoBehaviour
{
	public void OnEnable()
	{
		UIGameLoadingSplash.noisePos = 0f;
	}

	public void OnDisable()
	{
	}

	public void Update()
	{
		// noisePos wraps to 0 once past 100 and grows 0.5 per Update whatever the frame time, so
		// the scroll speed follows the frame rate.
		if (UIGameLoadingSplash.noisePos > 100f)
		{
			UIGameLoadingSplash.noisePos = 0f;
		}
		// The two layers scroll in opposite directions at 1.42 and 1.24 times the offset, with
		// fixed vertical offsets.
		this.noiseImage0.uvRect = new Rect(-UIGameLoadingSplash.noisePos * 1.42f, 0.055f, 1f, 1f);
		this.noiseImage1.uvRect = new Rect(UIGameLoadingSplash.noisePos * 1.24f, 0.122f, 1f, 1f);
		UIGameLoadingSplash.noisePos += 0.5f;
		// Scaled frame time, so the bodies stop when Time.timeScale is 0.
		double num = (double)Time.deltaTime;
		// Each pair's contact is resolved before motion; the touching distance is the sum of the
		// two radii.
		this.Collide(ref this.va, ref this.vb, ref this.pa, ref this.pb, this.ma, this.mb, this.ra + this.rb);
		this.Collide(ref this.va, ref this.vc, ref this.pa, ref this.pc, this.ma, this.mc, this.ra + this.rc);
		this.Collide(ref this.vb, ref this.vc, ref this.pb, ref this.pc, this.mb, this.mc, this.rb + this.rc);
		// Positions move half a step with the old velocities, velocities update, and then
		// positions move the other half with the new ones.
		this.pa += this.va * 0.5 * num;
		this.pb += this.vb * 0.5 * num;
		this.pc += this.vc * 0.5 * num;
		// Velocity is first damped by dividing by 1 + dt, so dt 0.02 keeps about 98%. It is then
		// pulled toward each other body by the offset to it times that body's mass, G and 2dt. The
		// offset is not normalised, so the pull grows with distance.
		this.va = this.va / (1.0 + num) - (this.pa - this.pb) * (this.v_mb * this.G * 2.0 * num) - (this.pa - this.pc) * (this.v_mc * this.G * 2.0 * num);
		this.vb = this.vb / (1.0 + num) - (this.pb - this.pa) * (this.v_ma * this.G * 2.0 * num) - (this.pb - this.pc) * (this.v_mc * this.G * 2.0 * num);
		this.vc = this.vc / (1.0 + num) - (this.pc - this.pa) * (this.v_ma * this.G * 2.0 * num) - (this.pc - this.pb) * (this.v_mb * this.G * 2.0 * num);
		this.pa += this.va * 0.5 * num;
		this.pb += this.vb * 0.5 * num;
		this.pc += this.vc * 0.5 * num;
		// Only x and y are copied, narrowed to float, into the anchored positions.
		this.bodyA.anchoredPosition = new Vector2((float)this.pa.x, (float)this.pa.y);
		this.bodyB.anchoredPosition = new Vector2((float)this.pb.x, (float)this.pb.y);
		this.bodyC.anchoredPosition = new Vector2((float)this.pc.x, (float)this.pc.y);
		// Each connector sits at the midpoint of its pair, points its x axis from the first body
		// to the second, and is scaled in y by distance / 7.3, so a distance of 73 gives a y scale
		// of 10.
		this.connAB.position = 0.5f * (this.bodyA.position + this.bodyB.position);
		this.connBC.position = 0.5f * (this.bodyB.position + this.bodyC.position);
		this.connCA.position = 0.5f * (this.bodyC.position + this.bodyA.position);
		this.connAB.right = this.bodyB.position - this.bodyA.position;
		this.connBC.right = this.bodyC.position - this.bodyB.position;
		this.connCA.right = this.bodyA.position - this.bodyC.position;
		this.connAB.localScale = new Vector3(1.2f, (this.bodyA.position - this.bodyB.position).magnitude / 7.3f, 1f);
		this.connBC.localScale = new Vector3(1.2f, (this.bodyB.position - this.bodyC.position).magnitude / 7.3f, 1f);
		this.connCA.localScale = new Vector3(1.2f, (this.bodyC.position - this.bodyA.position).magnitude / 7.3f, 1f);
		// Connectors blink on a 1000-tick cycle of GameMain.gameTick: the forward ones are filled
		// for 700 ticks and the reverse ones for 400, each with its own offset. At tick 650, AB
		// shows (650 < 700) and BA shows too, because (650 + 700) % 1000 = 350 < 400. Below tick
		// 100 the BC remainder is negative and so counts as filled.
		this.connImgAB.fillAmount = (GameMain.gameTick % 1000L < 700L) ? 1f : 0f;
		this.connImgBC.fillAmount = ((GameMain.gameTick - 100L) % 1000L < 700L) ? 1f : 0f;
		this.connImgCA.fillAmount = ((GameMain.gameTick + 500L) % 1000L < 700L) ? 1f : 0f;
		this.connImgBA.fillAmount = ((GameMain.gameTick + 700L) % 1000L < 400L) ? 1f : 0f;
		this.connImgCB.fillAmount = ((GameMain.gameTick + 200L) % 1000L < 400L) ? 1f : 0f;
		this.connImgAC.fillAmount = ((GameMain.gameTick + 400L) % 1000L < 400L) ? 1f : 0f;
		this.connBA.position = 0.5f * (this.bodyA.position + this.bodyB.position);
		this.connCB.position = 0.5f * (this.bodyB.position + this.bodyC.position);
		this.connAC.position = 0.5f * (this.bodyC.position + this.bodyA.position);
		this.connBA.right = this.bodyA.position - this.bodyB.position;
		this.connCB.right = this.bodyB.position - this.bodyC.position;
		this.connAC.right = this.bodyC.position - this.bodyA.position;
		this.connBA.localScale = new Vector3(1.5f, (this.bodyA.position - this.bodyB.position).magnitude / 7.3f, 1f);
		this.connCB.localScale = new Vector3(1.5f, (this.bodyB.position - this.bodyC.position).magnitude / 7.3f, 1f);
		this.connAC.localScale = new Vector3(1.5f, (this.bodyC.position - this.bodyA.position).magnitude / 7.3f, 1f);
		// bodyCenter is the midpoint of B and C. Each body's horizontal offset from it is divided
		// by 1.01, squeezing the triangle in x. Only the displayed positions change; pa, pb and pc
		// keep their values, so the next frame starts again from the simulation.
		this.bodyCenter.anchoredPosition = 0.5f * (this.bodyB.anchoredPosition + this.bodyC.anchoredPosition);
		Vector2 anchoredPosition = this.bodyA.anchoredPosition - this.bodyCenter.anchoredPosition;
		anchoredPosition.x /= 1.01f;
		this.bodyA.anchoredPosition = anchoredPosition + this.bodyCenter.anchoredPosition;
		anchoredPosition = this.bodyB.anchoredPosition - this.bodyCenter.anchoredPosition;
		anchoredPosition.x /= 1.01f;
		this.bodyB.anchoredPosition = anchoredPosition + this.bodyCenter.anchoredPosition;
		anchoredPosition = this.bodyC.anchoredPosition - this.bodyCenter.anchoredPosition;
		anchoredPosition.x /= 1.01f;
		this.bodyC.anchoredPosition = anchoredPosition + this.bodyCenter.anchoredPosition;
	}

	/// <summary>
	/// Steps the pair half a move back using the fixed dt field, not frame time, and forward again
	/// at the end, so the net position change comes only from altered velocities. Within r12 the
	/// distance is blended 1% toward r12, which also keeps the divisor above zero when the bodies
	/// coincide. The relative velocity along the normalised offset is then taken; a negative value
	/// means they approach, and each velocity is pushed apart along that line, weighted by the
	/// other body's mass. An r12 of 0.1 or less skips everything.
	/// </summary>
	public void Collide(ref VectorLF2 v1, ref VectorLF2 v2, ref VectorLF2 p1, ref VectorLF2 p2, double m1, double m2, double r12)
	{
		if (r12 > 0.1)
		{
			p1 -= v1 * 0.5 * this.dt;
			p2 -= v2 * 0.5 * this.dt;
			double num = p1.x - p2.x;
			double num2 = p1.y - p2.y;
			double d = num * num + num2 * num2;
			double num3 = Math.Sqrt(d);
			if (num3 <= r12)
			{
				num3 = num3 * 0.99 + r12 * 0.01;
				num /= num3;
				num2 /= num3;
				double num4 = ((v1.x - v2.x) * num + (v1.y - v2.y) * num2) * (m1 + m2) / (m1 * m2);
				if (num4 < 0.0)
				{
					v1.x -= num * num4 * m2;
					v1.y -= num2 * num4 * m2;
					v2.x += num * num4 * m1;
					v2.y += num2 * num4 * m1;
				}
			}
			p1 += v1 * 0.5 * this.dt;
			p2 += v2 * 0.5 * this.dt;
		}
	}

	[SerializeField]
	public GALRIDOR.Tweener tweener;

	[SerializeField]
	public RectTransform bodyCenter;

	[SerializeField]
	public RectTransform bodyA;

	[SerializeField]
	public RectTransform bodyB;

	[SerializeField]
	public RectTransform bodyC;

	[SerializeField]
	public RectTransform connAB;

	[SerializeField]
	public RectTransform connBA;

	[SerializeField]
	public RectTransform connBC;

	[SerializeField]
	public RectTransform connCB;

	[SerializeField]
	public RectTransform connCA;

	[SerializeField]
	public RectTransform connAC;

	[SerializeField]
	public Image connImgAB;

	[SerializeField]
	public Image connImgBA;

	[SerializeField]
	public Image connImgBC;

	[SerializeField]
	public Image connImgCB;

	[SerializeField]
	public Image connImgCA;

	[SerializeField]
	public Image connImgAC;

	[SerializeField]
	public RawImage noiseImage0;

	[SerializeField]
	public RawImage noiseImage1;

	[SerializeField]
	public Text promptText;

	public VectorLF2 pa;

	public VectorLF2 pb;

	public VectorLF2 pc;

	public VectorLF2 va;

	public VectorLF2 vb;

	public VectorLF2 vc;

	public double ma;

	public double mb;

	public double mc;

	public double G;

	public double dt;

	public double ra;

	public double rb;

	public double rc;

	// The offset of the noise images' scroll.
	public static float noisePos;

	// states[0]: the splash is closed.
	[NonSerialized]
	public bool[] states = new bool[] { true };

	// The masses the bodies pull each other with.
	public double v_ma
	{
		get
		{
			return this.ma;
		}
	}

	public double v_mb
	{
		get
		{
			return this.mb;
		}
	}

	public double v_mc
	{
		get
		{
			return this.mc;
		}
	}

	/// <summary>
	/// states[0] is set before activation, so it already reads open when OnEnable resets the noise.
	/// </summary>
	public void Open()
	{
		this.states[0] = false;
		base.gameObject.SetActive(true);
	}

	public void Close()
	{
		this.states[0] = true;
		base.gameObject.SetActive(false);
	}
}
