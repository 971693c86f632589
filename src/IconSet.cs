using UnityEngine;

/// <summary>
/// The starmap's icon set: the icon textures by id (blank art in the build) and the face block that shows each
/// transport method.
/// </summary>
public class IconSet
{
	public Texture[] icons = new Texture[0];

	// The face blocks follow the methods in their order.
	public int GetFaceBlock(EMethodType method)
	{
		return (int)method;
	}
}
