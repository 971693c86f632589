/*
 * One vegetation kind (a tree, a bush, a stone): its name and icon.
 */
using System;

[Serializable]
public class VegeProto : Proto
{
	public string IconPath;

	[NonSerialized]
	public UnityEngine.Sprite _iconSprite;

	// The icon, loaded from IconPath on the first read and cached.
	public UnityEngine.Sprite iconSprite
	{
		get
		{
			if (this._iconSprite == null)
			{
				this._iconSprite = UnityEngine.Resources.Load<UnityEngine.Sprite>(this.IconPath);
			}
			return this._iconSprite;
		}
	}
}
