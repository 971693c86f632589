/*
 * Drives the sailing HUD on each update: two compass images follow the player's rotation, a speed
 * bar tilts with the gap between current and target sail speed, and an altitude marker moves along
 * an arc. Text readouts and three warp bars complete it; the bars appear at rising target speeds
 * and fade out below them. Player and game data are cached in _OnInit, so that must run before
 * _OnUpdate.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISailPanel : ManualBehaviour
{
	[SerializeField]
	public Image speedBar;

	[SerializeField]
	public Image altBar;

	[SerializeField]
	public Image warpBar1;

	[SerializeField]
	public Image warpBar2;

	[SerializeField]
	public Image warpBar3;

	[SerializeField]
	public Image campass1;

	[SerializeField]
	public Image campass2;

	[SerializeField]
	public Text speedValueText;

	[SerializeField]
	public Text altValueText;

	[SerializeField]
	public Text speedLabelText;

	[SerializeField]
	public Text altLabelText;

	public GameData gameData;

	public Player player;

	public float targetTime;

	public override void _OnCreate()
	{
	}

	public override void _OnDestroy()
	{
	}

	public override bool _OnInit()
	{
		gameData = GameMain.data;
		player = gameData.mainPlayer;
		return true;
	}

	public override void _OnFree()
	{
	}

	public override void _OnOpen()
	{
	}

	public override void _OnClose()
	{
	}

	public override void _OnUpdate()
	{
		PlayerMove_Sail actionSail = player.controller.actionSail;
		// While targetTime stays above zero the bar uses the gentler 0.02 gain instead of 0.12.
		targetTime -= Time.deltaTime;
		Transform relative = player.uTransform.parent;
		// Player rotation relative to its parent; the outer compass cancels the parent's own
		// rotation.
		Quaternion q = Quaternion.Inverse(relative.rotation) * player.uTransform.rotation;
		campass2.transform.rotation = Quaternion.Inverse(relative.rotation);
		campass1.transform.localRotation = q;
		float num = player.sailSpeed / 600f;
		// Speed gap in bar steps, +0.5 then truncated: current 500 and target 300 give 24, or 4
		// with the gentler gain. The result is clamped to ±27 and turned 15 degrees per step.
		int num2 = (int)(((float)player.sailSpeed - actionSail.ext_targetSpeed) * 0.12f + 0.5f);
		if (targetTime > 0f)
		{
			num2 = (int)(((float)player.sailSpeed - actionSail.ext_targetSpeed) * 0.02f + 0.5f);
		}
		if (num2 > 27)
		{
			num2 = 27;
		}
		else if (num2 < -27)
		{
			num2 = -27;
		}
		if (num2 > 0)
		{
			speedBar.rectTransform.anchoredPosition = new Vector2(230f, 0f);
			speedBar.rectTransform.localScale = new Vector3(1f, 1f, 1f);
			speedBar.rectTransform.localEulerAngles = new Vector3(0f, 0f, 15 * num2);
		}
		else
		{
			// A zero or negative gap mirrors the bar to the left with y scale -1 and a positive
			// angle, so -4 gives 60 degrees.
			speedBar.rectTransform.anchoredPosition = new Vector2(-230f, 0f);
			speedBar.rectTransform.localScale = new Vector3(1f, -1f, 1f);
			speedBar.rectTransform.localEulerAngles = new Vector3(0f, 0f, -15 * num2);
		}
		// Shows the local planet's gravity as a percentage, 0.85 as 85%g, so it expects
		// gameData.localPlanet to be set.
		speedValueText.text = ((int)((double)gameData.localPlanet.gravity * 100.0)).ToString() + "%g";
		// Value and label swap between white and grey on every frame.
		if (speedValueText.color == Color.white)
		{
			speedValueText.color = Color.grey;
			speedLabelText.color = Color.grey;
		}
		else
		{
			speedValueText.color = Color.white;
			speedLabelText.color = Color.white;
		}
		float f = 0.057f;
		if (num < 0f)
		{
			num = 0f;
		}
		else if (num > 1f)
		{
			num = 1f;
		}
		// Arc height from num clamped to 0..1: num 0.5 gives sqrt(0.943), about 0.971, so y ≈
		// 41.8; num 0 or 1 gives about 0.833, so y ≈ 35.8. x and the tilt stay 0 because f is
		// multiplied by 0.
		float f2 = Mathf.Sqrt(1f - f - Mathf.Pow(num - 0.5f, 2f));
		altBar.transform.localPosition = new Vector3(f * 0f, f2 * 43f, 0f);
		altBar.transform.localRotation = Quaternion.Euler(0f, 0f, (0f - Mathf.Atan(f * 0f / f2)) * 57.29578f);
		altValueText.text = player.uPosition.magnitude.ToString("0.0") + "m";
		// Each warp bar shows at or above its target speed with a random 0–6 degree jitter. Below
		// that speed its alpha drops by deltaTime × 0.005 per frame, and the bar hides once alpha
		// falls under 0.01.
		if (actionSail.ext_targetSpeed >= 107680f)
		{
			warpBar1.gameObject.SetActive(value: true);
			warpBar1.transform.localRotation = Quaternion.Euler(0f, 0f, 20f + Random.value * 6f);
		}
		else
		{
			warpBar1.gameObject.SetActive(warpBar1.color.a >= 0.01f);
			warpBar1.transform.localRotation = Quaternion.Euler(0f, 0f, 20f + Random.value * 6f);
			warpBar1.color = new Color(1f, 1f, 1f, warpBar1.color.a - Time.deltaTime * 5f / 600f * 0.6f);
		}
		if (actionSail.ext_targetSpeed >= 214400f)
		{
			warpBar2.gameObject.SetActive(value: true);
			warpBar2.transform.localRotation = Quaternion.Euler(0f, 0f, -160f + Random.value * 6f);
		}
		else
		{
			warpBar2.gameObject.SetActive(warpBar2.color.a >= 0.01f);
			warpBar2.transform.localRotation = Quaternion.Euler(0f, 0f, -160f + Random.value * 6f);
			warpBar2.color = new Color(1f, 1f, 1f, warpBar2.color.a - Time.deltaTime * 5f / 600f * 0.6f);
		}
		if (actionSail.ext_targetSpeed >= 536000f)
		{
			warpBar3.gameObject.SetActive(value: true);
			warpBar3.transform.localRotation = Quaternion.Euler(0f, 0f, 90f + Random.value * 6f);
		}
		else
		{
			warpBar3.gameObject.SetActive(warpBar3.color.a >= 0.01f);
			warpBar3.transform.localRotation = Quaternion.Euler(0f, 0f, 90f + Random.value * 6f);
			warpBar3.color = new Color(1f, 1f, 1f, warpBar3.color.a - Time.deltaTime * 5f / 600f * 0.6f);
		}
	}
}
