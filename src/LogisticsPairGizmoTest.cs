/*
 * Gathers tunable settings for logistics pair gizmos on one Unity component: a gizmo prefab, line
 * textures, two materials, supply and demand colors, and groups of multiplier, UV, width, scale,
 * fade, cull and convergence values for interstellar lines, local lines, item billboards and the
 * star map, grouped under Chinese Inspector headers. The class has no methods, so other code reads
 * these values. The static instance field lets that code reach one component directly; nothing in
 * this class assigns it, so it stays null until some code sets it.
 */
using System;
using UnityEngine;

public class LogisticsPairGizmoTest : MonoBehaviour
{
	public static LogisticsPairGizmoTest instance;

	[SerializeField]
	public LogisticsPairGizmo logisticsPairGizmoPrefab;

	[SerializeField]
	public Texture[] lineTextures;

	[SerializeField]
	public Material logisticsPairGizmoMat;

	[SerializeField]
	public Material logisticsPairItemBillboardMat;

	[SerializeField]
	public float horizontalOffset;

	[SerializeField]
	public float parabolaPointHeightOffset;

	[SerializeField]
	public Color supplyColor;

	[SerializeField]
	public Color demandColor;

	/// <summary>
	/// This header reads as interstellar line material settings; every field after it, up to the
	/// local header, belongs to that group.
	/// </summary>
	[Header("跨星Line材质设置")]
	[SerializeField]
	public float multiplier;

	[SerializeField]
	public float alphaMultiplier;

	[SerializeField]
	public float UVSpeed;

	[SerializeField]
	public float UVMinDensity;

	[SerializeField]
	public float UVMaxDensity;

	[SerializeField]
	public float UVDensityChangeStartDistance;

	[SerializeField]
	public float UVDensityChangeEndDistance;

	[SerializeField]
	public float meshMinWidth;

	[SerializeField]
	public float meshMaxWidth;

	[SerializeField]
	public float meshWidthPowArgs;

	[SerializeField]
	public float meshChangeStartDistance;

	[SerializeField]
	public float meshChangeEndDistance;

	[SerializeField]
	public float scaleStartDistance;

	[SerializeField]
	public float scaleEndDistance;

	[SerializeField]
	public float scaleStartValue;

	[SerializeField]
	public float scaleEndValue;

	[SerializeField]
	public float fadeStartDistance;

	[SerializeField]
	public float fadeEndDistance;

	[SerializeField]
	public Color remoteDefaultColor;

	[SerializeField]
	public float supplyDemandChangeLength;

	[SerializeField]
	public double cullMinDistance;

	[SerializeField]
	public double cullMaxDistance;

	[SerializeField]
	public float lineMappingDist;

	/// <summary>
	/// Header for local line material settings; most fields mirror the interstellar ones with a
	/// local prefix, but nothing local matches meshWidthPowArgs, remoteDefaultColor,
	/// supplyDemandChangeLength, the two cull distances or lineMappingDist.
	/// </summary>
	[Header("本地Line材质设置")]
	[SerializeField]
	public float localMultiplier;

	[SerializeField]
	public float localAlphaMultiplier;

	[SerializeField]
	public float localUVSpeed;

	[SerializeField]
	public float localUVMinDensity;

	[SerializeField]
	public float localUVMaxDensity;

	[SerializeField]
	public float localUVDensityChangeStartDistance;

	[SerializeField]
	public float localUVDensityChangeEndDistance;

	[SerializeField]
	public float localMeshMinWidth;

	[SerializeField]
	public float localMeshMaxWidth;

	[SerializeField]
	public float localMeshChangeStartDistance;

	[SerializeField]
	public float localMeshChangeEndDistance;

	[SerializeField]
	public float localScaleStartDistance;

	[SerializeField]
	public float localScaleEndDistance;

	[SerializeField]
	public float localScaleStartValue;

	[SerializeField]
	public float localScaleEndValue;

	[SerializeField]
	public float localFadeStartDistance;

	[SerializeField]
	public float localFadeEndDistance;

	/// <summary>
	/// The convergence fields show under the local header, because a header groups every field
	/// until the next header.
	/// </summary>
	[SerializeField]
	public float convergencePointHeight;

	[SerializeField]
	public float convergenceStartHeightOffset;

	[SerializeField]
	public float convergenceDivergence;

	[SerializeField]
	public float convergenceSpecialAstroRadius;

	[SerializeField]
	public float convergenceSpecialParabolaHeight;

	/// <summary>
	/// Range(0, 1) limits only the Inspector slider; a script can still store any float here.
	/// </summary>
	[Range(0f, 1f)]
	[SerializeField]
	public float convergenceSpecialTargetLerpPoint;

	/// <summary>
	/// Header for billboard material settings; billboardTargetLerpPoint has the same 0 to 1 slider
	/// limit.
	/// </summary>
	[Header("Billboard材质设置")]
	[Range(0f, 1f)]
	[SerializeField]
	public float billboardTargetLerpPoint;

	[SerializeField]
	public float billboardMinDist;

	[SerializeField]
	public float billboardAroundDist;

	[SerializeField]
	public float billboardSinglePairTargetLerpPointPos;

	[SerializeField]
	public float billboardFadeStartDistance;

	[SerializeField]
	public float billboardFadeEndDistance;

	/// <summary>
	/// Header for star map material settings; this group has a single UV density value rather than
	/// a min and max pair.
	/// </summary>
	[Header("星图材质设置")]
	[SerializeField]
	public float starmapMeshUVDensity;

	[SerializeField]
	public float starmapMeshChangeStartDistance;

	[SerializeField]
	public float starmapMeshChangeEndDistance;

	[SerializeField]
	public float starmapMeshMinWidth;

	[SerializeField]
	public float starmapMeshMaxWidth;

	[SerializeField]
	public float starmapMeshWidthPowArgs;

	[SerializeField]
	public float starmapFadeStartLength;

	[SerializeField]
	public float starmapFadeEndLength;

	[SerializeField]
	public float starmapLineFillStartDistance;

	[SerializeField]
	public float starmapLineFillEndDistance;
}
