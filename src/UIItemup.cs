/*
 * Popup makes a new node from nodePrefab under the shared panel instance, fills in its icon, name
 * and gain text, and adds it to itemups.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIItemup : ManualBehaviour
{
    public UIItemupNode nodePrefab;

    public List<UIItemupNode> pool;

    public List<UIItemupNode> itemups;

    public const int kNodeHeight = 52;

    // The panel of the game UI.
    public static UIItemup instance;

    // A node of the panel shows the items obtained.
    public static void Popup(int itemId, int count, int inc)
    {
        // With no panel instance the call does nothing, so popups asked for before the panel
        // exists are lost.
        if (UIItemup.instance == null)
        {
            return;
        }
        ItemProto itemProto = LDB.items.Select(itemId);
        UIItemupNode node = UnityEngine.Object.Instantiate<UIItemupNode>(UIItemup.instance.nodePrefab, UIItemup.instance.transform);
        node.itemup = UIItemup.instance;
        // An id with no proto still gets a node, with no icon and an empty name.
        node.itemIconImage.sprite = (itemProto != null) ? itemProto.iconSprite : null;
        node.itemNameText.text = (itemProto != null) ? itemProto.name : "";
        // A count of 5 reads "+5".
        node.getNumText.text = "+" + count;
        UIItemup.instance.itemups.Add(node);
    }
}
