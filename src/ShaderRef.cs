/*
 * Shared shader references and property ids of the gizmos: the gizmo line shader, the base-map
 * texture id and the textures that a bomb curve can be drawn with (a curve's texture id is the
 * 1-based index into bombCurveTexs).
 */
using System;
using UnityEngine;

public static class ShaderRef
{
	public static Shader _GizmoLine;

	public static int BaseMap = Shader.PropertyToID("_BaseMap");

	public static Texture[] bombCurveTexs;
}
