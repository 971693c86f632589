/*
 * Holds one vein kind's data: its Name, which matches an EVeinType member, and the ID of the item
 * that mining it yields (0 when it yields none).
 */
using System;

[Serializable]
public class VeinProto : Proto
{
    public int MiningItem;

    // The vein's icon, loaded from IconPath on the first read and cached.
    public string IconPath;

    [NonSerialized]
    public UnityEngine.Sprite _iconSprite;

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

    // The vein kind whose name it holds.
    public EVeinType Type
    {
        get { return Enum.TryParse(this.Name, out EVeinType type) ? type : EVeinType.None; }
    }

    // The tint of its icon.
    public UnityEngine.Color GetIconColor()
    {
        return UnityEngine.Color.white;
    }
}
