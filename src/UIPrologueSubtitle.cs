/*
 * Holds a cinematic bar, game and mission references, two subtitle strings with one animation
 * curve each, and a time value.
 */
using UnityEngine;

public class UIPrologueSubtitle : ManualBehaviour
{
	public UICinematicBar cinematicBar;
	public GameData gameData;
	public GuideMissionStandardMode mission;
	public string subTitle0;
	public string subTitle1;
	public float time;
	public AnimationCurve subtitle0Curve;
	public AnimationCurve subtitle1Curve;
}
