/*
 * Holds the letterbox bars' shade ratio, two bar rect transforms and two subtitle texts.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UICinematicBar : MonoBehaviour
{
	public float shadeRatio;

	public RectTransform cinematicBar0;

	public RectTransform cinematicBar1;

	public Text subTitle0;

	public Text subTitle1;
}
