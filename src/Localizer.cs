/*
 * The class only declares public fields and has no methods, so the component does nothing by
 * itself and its values come from the Inspector or other scripts.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity also runs this component in edit mode and allows at most one per GameObject.
/// </summary>
[ExecuteInEditMode]
[DisallowMultipleComponent]
public class Localizer : MonoBehaviour
{
    public string stringKey;

    public string translation;

    public RectTransform rectTrans;

    public Text text;

    public Image image;

    public RawImage rawImage;

    public AudioSource audioSource;

    public RectTransform posApplyTrans;

    public string xParamKey;

    public string yParamKey;

    public RectTransform sizeApplyTrans;

    public string wParamKey;

    public string hParamKey;

    public bool wAutoFit;

    public bool hAutoFit;

    public float wAutoFitPadding;

    public float hAutoFitPadding;

    public float def_x;

    public float def_y;

    public float def_w;

    public float def_h;
}
