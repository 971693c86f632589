using UnityEngine;

// An entry of the sphere clipboard: the prototype copied, its orbit, its look and how many.
public struct ProtoIndexData
{
	public int protoId;
	public int orbitId;
	public Sprite iconSprite;
	public string description;
	public string name;
	public int count;
}
