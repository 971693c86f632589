/*
 * Places one row of a storage count tip and shows its count, hiding the row when the count is 0 or
 * less.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIStorageCountTipEntry : MonoBehaviour
{
    [SerializeField]
    public RectTransform rectTrans;
    [SerializeField]
    public Image icon;
    [SerializeField]
    public Text nameText;
    [SerializeField]
    public Text countText;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh(long count, ref float posY)
    {
        if (count <= 0L)
        {
            this.rectTrans.gameObject.SetActive(false);
            return;
        }
        // The row's top edge lands at posY whatever its pivot: posY -12, height 20 and pivot 0.5
        // give an anchored y of -22 and leave posY at -32. A hidden row leaves posY unchanged.
        posY -= this.rectTrans.pivot.y * this.rectTrans.sizeDelta.y;
        this.rectTrans.anchoredPosition = new Vector2(0f, posY);
        posY -= this.rectTrans.sizeDelta.y * (1f - this.rectTrans.pivot.y);
        this.countText.text = count.ToString();
        this.rectTrans.gameObject.SetActive(true);
    }
}
