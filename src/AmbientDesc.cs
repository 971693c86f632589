/*
 * A component that only holds per-planet look settings edited in the Unity inspector. It has three
 * each of ambient, water ambient, biome and biome dust colors, with matching dust strengths and
 * int sound values. It also holds a reflection cubemap, a lookup texture and its contribution, and
 * four custom colors.
 */
using UnityEngine;

public class AmbientDesc : MonoBehaviour
{
    public Color ambientColor0;
    public Color ambientColor1;
    public Color ambientColor2;
    public Color waterAmbientColor0;
    public Color waterAmbientColor1;
    public Color waterAmbientColor2;
    public Color biomoColor0;
    public Color biomoColor1;
    public Color biomoColor2;
    public Color biomoDustColor0;
    public Color biomoDustColor1;
    public Color biomoDustColor2;
    public float biomoDustStrength0;
    public float biomoDustStrength1;
    public float biomoDustStrength2;
    public int biomoSound0;
    public int biomoSound1;
    public int biomoSound2;
    public float lutContribution;
    public Cubemap reflectionMap;
    public Texture2D lutTexture;
    /// <summary>
    /// The Header attribute only draws a label in the inspector above the custom colors; it changes
    /// no values.
    /// </summary>
    [Header("该星球的自定义颜色 -- 通常用于不同星球区分植被")]
    public Color customColor0;
    public Color customColor1;
    public Color customColor2;
    public Color customColor3;
}
