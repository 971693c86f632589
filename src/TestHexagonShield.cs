/*
 * Holds a segment count plus Mesh, MeshFilter, MeshRenderer and Material references, and has no
 * methods.
 */
using UnityEngine;

public class TestHexagonShield : MonoBehaviour
{
    public int segment;
    public Mesh mesh;
    public MeshFilter mf;
    public MeshRenderer mr;
    public Material mat;
}
