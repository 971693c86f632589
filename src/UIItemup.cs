using System.Collections.Generic;
using UnityEngine;

public class UIItemup : ManualBehaviour
{
    public UIItemupNode nodePrefab;

    public List<UIItemupNode> pool;

    public List<UIItemupNode> itemups;

    public const int kNodeHeight = 52;
}
