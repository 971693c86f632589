/*
 * Fills one research queue node from a queued tech: its icon from the tech table, its progress
 * fill, a background that marks the current tech, a 1-based number and its x position.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIResearchQueueNode : MonoBehaviour
{
    public RectTransform trans;
    public RectTransform sizeTrans;

    // colors
    public Color bg0Color;
    public Color bg1Color;
    public Color bg2Color;
    public Color fg0Color;
    public Color fg1Color;
    public Color icon0Color;
    public Color icon1Color;
    public Color icon2Color;

    // other components
    public Image bgImage;
    public Image progressImage;
    public Image techIcon;
    public Image dragIcon;
    public Image indexIcon;
    public Text indexText;
    public UIButton button;

    public void SetData(
        int currentTech,
        int[] researchQueue,
        int index, double fillAmount,
        int state, float pos,
        UIResearchQueue uiResearchQueue)
    {
        TechProto techProto = LDB.techs.Select(researchQueue[index]);
        techIcon.sprite = techProto.iconSprite;
        progressImage.fillAmount = (float)fillAmount;
        // Only the tech being researched gets bg1Color; the rest of the queue gets bg0Color.
        bgImage.color = (researchQueue[index] == currentTech) ? bg1Color : bg0Color;
        // Display numbers start at 1, so index 0 shows "1".
        indexText.text = (index + 1).ToString();
        // The button passes this index to UIResearchQueue's click handlers, which read techQueue
        // at it.
        button.data = index;
        trans.anchoredPosition = new Vector2(pos, 0f);
    }
}
