/*
 * Applies chart style declarations to the UI components on one GameObject. PaintWithDeclarations
 * lays out the RectTransform from BORDER declarations, then applies every declaration to the Text.
 * FollowBorderSelectorPadding takes BORDER padding only from selectors whose name equals
 * selectorName. InitReferences fills the component fields from the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Runtime.CompilerServices;

public class UIChartStylePainter : MonoBehaviour
{
    public string selectorName;
    [SerializeField]
    public UIChart parentUIChart;
    [SerializeField]
    public RectTransform rectTrans;
    [SerializeField]
    public Text text;
    [SerializeField]
    public Image image;
    [SerializeField]
    public RawImage rawImage;

    [SerializeField]
    public ChartStyleSelector overrideDefaultSelector;

    public void PaintWithDeclarations(ChartStyleDeclaration[] declarations)
    {

        foreach (var decl in declarations)
        {
            switch (decl.key)
            {
                case EStyleKeys.BORDER:
                    {
                        // Typesetting 3 marks a BORDER aimed at the rect transform. The vector
                        // reads left, bottom, right, top: paddings (4, 2, 4, 2) give offsetMin (4,
                        // 2) and offsetMax (-4, -2), an inset of 4 on each side and 2 at top and
                        // bottom.
                        if (decl.typesetting == 3)    // for rect transform
                        {
                            Vector4 paddings = decl.value.AsVec4();
                            rectTrans.offsetMin = Vector2.zero;
                            rectTrans.offsetMax = Vector2.zero;
                            rectTrans.anchoredPosition = Vector2.zero;
                            rectTrans.offsetMin = new Vector2(paddings.x, paddings.y);
                            rectTrans.offsetMax = new Vector2(-paddings.z, -paddings.w);
                        }
                    }
                    break;
            }
        }

        // In this second pass every declaration, BORDER included, gets Apply(text), after the
        // layout pass has finished.
        foreach (var decl in declarations)
        {
            decl.Apply(text);
        }

    }

    
    public void FollowBorderSelectorPadding(ChartStyleSelector[] selectors)
    {
        foreach(var selector in selectors)
        {
            // Every matching selector is processed in order, so with several typesetting 0 BORDER
            // declarations the last one decides the offsets.
            if(selector.selectorName == this.selectorName)
            {
                var declarations = selector.declarations;
                foreach(var decl in declarations)
                {
                    switch(decl.key)
                    {
                        case EStyleKeys.BORDER:
                            {
                                if(decl.typesetting == 0)
                                {
                                    Vector4 paddings = decl.value.AsVec4();
                                    rectTrans.offsetMin = Vector2.zero;
                                    rectTrans.offsetMax = Vector2.zero;
                                    rectTrans.anchoredPosition = Vector2.zero;
                                    rectTrans.offsetMin = new Vector2(paddings.x, paddings.y);
                                    rectTrans.offsetMax = new Vector2(-paddings.z, -paddings.w);
                                }
                            }
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Editor context-menu action. Each field ends up null when the GameObject lacks that
    /// component.
    /// </summary>
    [ContextMenu("Init References")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InitReferences()
    {
        rectTrans = GetComponent<RectTransform>();
        text = GetComponent<Text>();
        image = GetComponent<Image>();
        rawImage = GetComponent<RawImage>();
    }
}
