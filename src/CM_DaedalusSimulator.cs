/*
 * Unity component that holds scene references and tuning data for one cosmic message's visuals:
 * prefabs, materials, transforms and animation curves for the glitch, edge, center and touch
 * effects, plus a distance value. It declares no methods, so its public fields are only serialized
 * storage that is set in the Inspector or by other code.
 */
using UnityEngine;

public class CM_DaedalusSimulator : CosmicMessageSimulator
{
	public Transform rootTrans;

	public GameObject msgEffectPrefab;

	public float glitchCD;

	public AnimationCurve glitchIntensityCurve;

	public Transform msgEffectTrans;

	public Material msgEffectMat;

	public float curGlitchCd;

	public GameObject touchEffectPrefab;

	public Transform rightFingerEnd2;

	public float showEffectDist;

	public AnimationCurve edgeEffectBrightness;

	public AnimationCurve edgeEffectScale;

	public Material edgeEffectMat;

	public Transform edgeEffectTrans;

	public AnimationCurve centerEffectBrightness;

	public AnimationCurve centerEffectScale;

	public Material centerEffectMat;

	public Transform centerEffectTrans;

	public Transform touchEffectTrans;
}
