/*
 * Immediate-mode debug GUI helpers built on Unity's GUI and GUILayout. The color accessors read
 * and write GUI.color, and MarkColor and RevertColor save and restore it through one shared slot.
 * Each row helper (Label, Button, Title, Field, BeltSegField) wraps its content in a horizontal
 * group padded by 20 pixels per level of the shared indented counter. BeginIndentBlock and
 * EndIndentBlock raise and lower that counter. Begin and End calls must pair within one GUI pass
 * so layout groups stay balanced and indented returns to where it started.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class DGUI
{
    /// <summary>
    /// Scroll position for each panel id, written back by every BeginDebugPanel so a panel keeps
    /// its offset from one frame to the next.
    /// </summary>
    public static Dictionary<int, Vector2> svDebugPanels = new Dictionary<int, Vector2>();

    public static Color color
    {
        [MethodImpl(MethodImplOptions.NoInlining)] get { return GUI.color; }
        [MethodImpl(MethodImplOptions.NoInlining)] set { GUI.color = value; }
    }
    public static Color rgb
    {
        // The three-argument Color constructor sets alpha to 1, so reading rgb drops the current
        // alpha.
        [MethodImpl(MethodImplOptions.NoInlining)] get { return new Color(GUI.color.r, GUI.color.g, GUI.color.b); }
        // Setting rgb keeps the current alpha: with GUI.color at (1,1,1,0.5), setting red gives
        // (1,0,0,0.5).
        [MethodImpl(MethodImplOptions.NoInlining)] set { GUI.color = new Color(value.r, value.g, value.b, GUI.color.a); }
    }
    public static float alpha
    {
        [MethodImpl(MethodImplOptions.NoInlining)] get { return GUI.color.a; }
        [MethodImpl(MethodImplOptions.NoInlining)] set { GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, value); }
    }
    public static int fieldWidth = 120;
    public static int indented = 0;

    public static Color markedColor = Color.green;
    public static Rect backrect;
    public static Dictionary<object, int> arrayOffsets;
    public static Dictionary<object, int> arrayWatch;

    /// <summary>
    /// There is only one saved slot, so a second MarkColor before RevertColor overwrites the first
    /// saved color.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MarkColor() { markedColor = color; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RevertColor() { color = markedColor; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BeginDebugPanel(int id)
    {
        // An id seen for the first time starts at scroll offset zero.
        Vector2 sv = (svDebugPanels.TryGetValue(id, out Vector2 value)) ? value : Vector2.zero;
        DGUI.backrect = new Rect(0, 0, Screen.width, Screen.height);
        // The scroll view and its content both span the whole screen; EndDebugPanel must follow in
        // the same GUI pass.
        DGUI.svDebugPanels[id] = GUI.BeginScrollView(DGUI.backrect, sv, DGUI.backrect);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EndDebugPanel()
    {
        GUI.EndScrollView();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Tip3D(Vector3 pos, Rect ofs, string tip)
    {
        Vector2 p = Camera.main.WorldToScreenPoint(pos);
        // WorldToScreenPoint puts y = 0 at the bottom of the screen while GUI puts it at the top,
        // so y is flipped: at height 1080, a screen y of 100 becomes GUI y 980.
        p.y = Screen.height - p.y;
        p.x += ofs.x;
        p.y += ofs.y;
        // Only ofs.x and ofs.y move the corner of the fixed 500×40 group that holds the label.
        GUI.BeginGroup(new Rect(p, new Vector2(500f, 40f)));
        // With a null tip the group is still opened and closed, but it draws nothing.
        if (tip != null)
            GUI.Label(new Rect(0f, 0f, 500f, 40f), tip);
        GUI.EndGroup();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Tip3D(Vector3 pos, int tip)
    {
        Vector2 p = Camera.main.WorldToScreenPoint(pos);
        p.y = Screen.height - p.y;
        GUI.Label(new Rect(p, new Vector2(80, 20)), tip.ToString());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BeginIndentBlock()
    {
        GUILayout.BeginHorizontal();
        // Row helpers inside the block add their own 20 * indented padding as well, so a row one
        // block deep is padded 20 + 20 = 40 pixels.
        DGUI.Space(20);
        GUILayout.BeginVertical();
        DGUI.indented++;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EndIndentBlock(bool bg = false)
    {
        if (bg)
        {
            GUILayout.EndVertical();
            GUILayout.EndHorizontal();
        }
        else
        {
            GUILayout.EndVertical();
            GUILayout.EndHorizontal();
        }
        DGUI.indented--;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Label(string label)
    {
        GUILayout.BeginHorizontal();
        {
            DGUI.Space(20 * DGUI.indented);
            GUILayout.Label(label);
        }
        GUILayout.EndHorizontal();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Button(string label)
    {
        bool result = false;
        GUILayout.BeginHorizontal();
        {
            DGUI.Space(20 * DGUI.indented);
            result = GUILayout.Button(label);
        }
        GUILayout.EndHorizontal();
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Title(string label)
    {
        GUILayout.BeginHorizontal();
        {
            DGUI.Space(20 * DGUI.indented);
            // The title label is kept between 200 and 500 pixels wide.
            GUILayout.Label(label, new GUILayoutOption[] { GUILayout.MaxWidth(500), GUILayout.MinWidth(200) });
        }
        GUILayout.EndHorizontal();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Space(int pixel)
    {
        GUILayout.Space(pixel);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Field(string label, object value)
    {
        GUILayout.BeginHorizontal();
        DGUI.Space(20 * DGUI.indented);
        {
            GUILayout.Label(label);
            GUILayout.Space(20);
            // A bool is drawn as a toggle whose return value is dropped, so clicking it changes
            // nothing. Other values are shown with ToString, and null is shown as the text "null".
            if (value is bool vBool)
                GUILayout.Toggle(vBool, "");
            else
                GUILayout.Label(value?.ToString() ?? "null");
        }
        GUILayout.EndHorizontal();
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BeltSegField(int id, int begin, int pivotOfs, int length)
    {
        GUILayout.BeginHorizontal();
        {
            DGUI.Space(20 * DGUI.indented);
            string[] segIds = new string[2];
            string x1 = (pivotOfs != 0) ? pivotOfs.ToString() : "";
            segIds[0] = x1;
            // Example: begin 10, pivotOfs 3, length 4 give x1 "3" and x2 9, drawn as "id: [3+9]".
            // With pivotOfs 0, x1 is empty and only x2 is shown, here "[6]".
            int x2 = begin + pivotOfs - length;
            segIds[1] = string.IsNullOrEmpty(x1) ? x2.ToString() : ("+" + x2);
            GUILayout.Label(id + ": [" + string.Concat(segIds) + "]");
        }
        GUILayout.EndHorizontal();
        return;
    }

    static DGUI()
    {
        // Creates the two object-keyed dictionaries and sets the same starting values as the field
        // initializers.
        DGUI.fieldWidth = 120;
        DGUI.indented = 0;
        DGUI.markedColor = Color.green;
        DGUI.backrect = default(Rect);
        DGUI.arrayOffsets = new Dictionary<object, int>();
        DGUI.arrayWatch = new Dictionary<object, int>();
    }
}
