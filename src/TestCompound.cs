/*
 * Serves as an Inspector test bench of value triples. For each of bool, the eight integer types,
 * float, double, string, the Unity vector types, Color and Object it holds a set value, a numbered
 * test flag and a trans value. It also keeps scratch uint and double slots, a string, an Object
 * and a Compound named debugValue. Start and Update contain no statements, so this class never
 * reads or writes any of these fields.
 */
using UnityEngine;

public class TestCompound : MonoBehaviour
{
    public uint uint0;
    public uint uint1;
    public uint uint2;
    public uint uint3;
    public double double0;
    public double double1;
    public double double2;
    public double double3;
    public string str;
    /// <summary>
    /// Object resolves to UnityEngine.Object because UnityEngine is the only imported namespace, so
    /// this field and the Object triple below hold asset or component references, not arbitrary
    /// values.
    /// </summary>
    public Object obj;
    /// <summary>
    /// Every group keeps the order set, test, trans. The test flags count up in declaration order:
    /// test0 is bool, test10 is double and test18 is Object, 19 groups in all.
    /// </summary>
    [Header("Test bool")]
    public bool setBool;
    public bool test0;
    public bool transBool;
    [Header("Test sbyte")]
    public sbyte setSbyte;
    public bool test1;
    public sbyte transSbyte;
    [Header("Test byte")]
    public byte setByte;
    public bool test2;
    public byte transByte;
    [Header("Test short")]
    public short setShort;
    public bool test3;
    public short transShort;
    [Header("Test ushort")]
    public ushort setUShort;
    public bool test4;
    public ushort transUShort;
    [Header("Test int")]
    public int setInt;
    public bool test5;
    public int transInt;
    [Header("Test uint")]
    public uint setUInt;
    public bool test6;
    public uint transUInt;
    [Header("Test long")]
    public long setLong;
    public bool test7;
    public long transLong;
    [Header("Test ulong")]
    public ulong setULong;
    public bool test8;
    public ulong transULong;
    [Header("Test float")]
    public float setFloat;
    public bool test9;
    public float transFloat;
    [Header("Test double")]
    public double setDouble;
    public bool test10;
    public double transDouble;
    [Header("Test string")]
    public string setString;
    public bool test11;
    public string transString;
    [Header("Test Vector2")]
    public Vector2 setVector2;
    public bool test12;
    public Vector2 transVector2;
    [Header("Test Vector3")]
    public Vector3 setVector3;
    public bool test13;
    public Vector3 transVector3;
    [Header("Test Vector4")]
    public Vector4 setVector4;
    public bool test14;
    public Vector4 transVector4;
    [Header("Test Vector2Int")]
    public Vector2Int setVector2Int;
    public bool test15;
    public Vector2Int transVector2Int;
    [Header("Test Vector3Int")]
    public Vector3Int setVector3Int;
    public bool test16;
    public Vector3Int transVector3Int;
    [Header("Test Color")]
    public Color setColor;
    public bool test17;
    public Color transColor;
    [Header("Test Object")]
    public Object setObject;
    public bool test18;
    public Object transObject;
    public Compound debugValue;

    public void Start()
    {

    }
    public void Update()
    {

    }
}
