/*
 * Holds a count and a cursor, holder, instance and info pools, a GUISkin and a progress texture.
 */
using UnityEngine;

public class TestSkillSFX : MonoBehaviour
{
    public int count;
    public int cursor;
    /// <summary>
    /// The three pools are separate arrays, and nothing here ties their lengths to count.
    /// </summary>
    public SkillSFXHolder[] holderPool;
    public VFAudio[] instPool;
    public string[] infoPool;
    public GUISkin gskin;
    public Texture2D progressTex;
}
