/*
 * Extends AchievementDeterminator with an item id plus lifecycle, registration and add-trash
 * callbacks. OnInit returns true and the other methods are empty.
 */
using UnityEngine;

public class ACH_ThrowTrashInSpace : AchievementDeterminator
{
    public int item;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnFree()
    {
    }

    public override void OnRegEvent()
    {
    }

    public override void OnUnregEvent()
    {
    }

    /// <summary>
    /// Neither _item nor _count is read, so the item field is never compared here.
    /// </summary>
    public void OnAddTrash(int _item, int _count)
    {
    }
}
