/*
 * The base of the pooled visual effects: the effect id it was made for, and opening, closing and
 * resetting it. Create makes a new effect from the effect's prefab (Resources, "Effects/<id>").
 */
using UnityEngine;

public class VFEffect : MonoBehaviour
{
	public int effectId;

	public static VFEffect Create(int effectId)
	{
		GameObject prefab = Resources.Load<GameObject>("Effects/" + effectId.ToString());
		if (prefab == null)
		{
			return null;
		}
		VFEffect effect = Object.Instantiate<GameObject>(prefab).GetComponent<VFEffect>();
		if (effect != null)
		{
			effect.effectId = effectId;
		}
		return effect;
	}

	public virtual void Open()
	{
		base.gameObject.SetActive(true);
	}

	public virtual void Close()
	{
		base.gameObject.SetActive(false);
	}

	public virtual void Reset()
	{
	}
}
