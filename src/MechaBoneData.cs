using UnityEngine;

public class MechaBoneData
{
	// The bone's id in its asset; a bone that has none (-1) is not in use.
	public int id = -1;

	public string name;

	public Vector3 position;

	public Quaternion rotation = Quaternion.identity;

	public Vector3 scale = Vector3.one;

	public bool isValid
	{
		get
		{
			return this.id >= 0;
		}
	}
}
