/*
 * ExecuteInEditMode makes Unity call Update in the editor as well as in play mode; Update does
 * nothing here.
 */
using UnityEngine;
using UnityEngine.TextCore;

[ExecuteInEditMode]
public class TestFontGlyphs : MonoBehaviour
{
    public Font font;
    public int charInfosLength;

    public void Update()
    {
    }
}
