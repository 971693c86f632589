/*
 * Pooled class for one map marker: ids that locate it, four icons with a layout, a level, a color,
 * a pose and user text.
 */
using UnityEngine;

public partial class MarkerComponent : IPoolElement
{
	public int id;

	public int gid;

	public int astroId;

	public int entityId;

	public int pcId;

	public EMarkerIconLayout iconLayout;

	public int icon0;

	public int icon1;

	public int icon2;

	public int icon3;

	public EMarkerLevel level;

	/// <summary>
	/// A byte here, but an int in MarkerRenderingData.
	/// </summary>
	public byte color;

	public float height;

	public float power;

	public Vector3 pos;

	public Quaternion rot;

	public string name;

	public string tags;

	public string comment;
}
