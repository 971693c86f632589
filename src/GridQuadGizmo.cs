/*
 * Holds grid settings (edge length, cell size, area, extend, fade-out) and a quad MeshRenderer;
 * ExecuteInEditMode also runs its Unity callbacks in the Editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GridQuadGizmo : MonoBehaviour
{
	public float edgeLength;

	public float cellSize;

	public bool turn;

	public int area;

	public float extend;

	public float fadeout;

	public bool updatePerFrame;

	public MeshRenderer quadRenderer;

	public float quadSize;

	public Vector2 centerOffset;

	public const float aspect = 1.1539569f;
}
