/*
 * Holds one signal icon's data: RefreshTranslation sets the translated description, and the sprite
 * at IconPath is loaded either eagerly by Preload or on the first iconSprite read, then cached.
 */
using System;
using UnityEngine;

[Serializable]
public class SignalProto : Proto
{
    public int GridIndex;

    public string IconPath;

    public string Desc;

    private string _desc;

    public Sprite _iconSprite;

    public string description
    {
        get => _desc;
        set => _desc = value;
    }

    public Sprite iconSprite
    {
        get
        {
            Sprite result;
            // Unity's overloaded == treats a destroyed sprite as null, so that case, and a path
            // that loaded nothing, go back to Resources on every read.
            if ((result = _iconSprite) == null)
            {
                Sprite sprite2 = (_iconSprite = Resources.Load<Sprite>(IconPath));
                result = sprite2;
            }
            return result;
        }
    }

    public void RefreshTranslation()
    {
        description = Localization.Translate(Desc);
    }

    public void Preload()
    {
        _iconSprite = Resources.Load<Sprite>(IconPath);
    }
}
