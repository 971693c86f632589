/*
 * Provides Inspector and OnGUI scaffolding for generating reform rectangles over a byte grid. The
 * map defaults to 256 by 256 cells (65,536), with fill density 0.2, cell size 10 and origin (20,
 * 20). Buffers hold the original bytes, a BPReformRect target list, an open list, a compute buffer
 * and a palette. The fill, generation, drawing and GUI methods contain no statements, and each
 * value-returning helper returns its type's default: 0, null or a zero Color.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestGenerateReformRect : MonoBehaviour
{
    [Header("Map parameters")]
    public int areaWidth = 256;
    public int areaHeight = 256;
    public byte areaIndex;
    public bool skipInvisible = false;
    public float density = 0.2f;
    [Header("Visualization")]
    public float cellSize = 10f;
    public Vector2 origin = new Vector2(20, 20);
    public bool drawGizmos = false;
    public int showFirstN = -1;

    public byte[] originalReformData;
    public List<BPReformRect> targetList;
    public uint[] openList;

    [Header("Map")]
    public Material mapMat;
    public ComputeBuffer reformBuffer;
    public Vector2 scroll;
    public Color[] colors;

    /// <summary>
    /// Because it takes an int parameter, this is an overload and does not hide object.GetType().
    /// It returns 0 for every id.
    /// </summary>
    public byte GetType(int typeId) {
        return 0;
    }

    public void EnsureMapCapacity() {
    }

    /// <summary>
    /// Inside this method, density names the parameter, which shadows the field of the same name. A
    /// call without arguments uses 0.2 whatever the field holds.
    /// </summary>
    public void FillRandom(byte seed = 1, float density = 0.2f)
    {
    }

    public void FillOne(byte color = 63)
    {
    }

    public void FillVerticalLong(int col, byte color) {
    }

    public void FillHorizontalLong(int row, byte color) {
    }

    public void FillChessboard() {
    }

    public void FillSkipInvisibleBlock() {
    }

    public void OnGUI()
    {
    }

    public GUIStyle EditorStyleBold() {
        return null;
    }

    /// <summary>
    /// Ignores value and returns 0, so a call such as w = IntField("w", w) would set w to 0.
    /// </summary>
    public int IntField(string label, int value) {
        return 0;
    }

    public void RunGenerateAppend()
    {
    }

    public void OnDrawGizmos()
    {
    }

    public Color ColorFromData(byte data)
    {
        // new Color() is (0, 0, 0, 0), transparent black, for every byte.
        return new Color();
    }
}
