/*
 * Owns a procedurally filled mesh and its materials for one GameObject. Init must run first: it
 * creates the mesh, finds or adds a MeshFilter and a MeshRenderer, and installs one material. The
 * other members then keep m_Materials and the renderer's shared materials in step, and Free
 * destroys the mesh and every listed material.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class RuntimeMesh
{
    public Mesh m_Mesh;
    public MeshFilter m_MeshFilter;
    public MeshRenderer m_MeshRenderer;
    public Material[] m_Materials;

    public Mesh mesh {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            return m_Mesh;
        }
    }

    /// <summary>
    /// After Free empties the list, reading material or materials adds a fresh default material, so
    /// these getters never return an empty set.
    /// </summary>
    public Material material {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            if(m_Materials.Length == 0) AddMaterial(null);
            return m_Materials[0];
        }
    }

    public Material[] materials {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            if(m_Materials.Length == 0) AddMaterial(null);
            return m_Materials;
        }
    }

    public MeshRenderer renderer {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            return m_MeshRenderer;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init(GameObject go, Material mat)
    {
        m_Materials = new Material[0];
        m_Mesh = new Mesh();
        m_Mesh.name = go.name + " Mesh";
        m_MeshFilter = go.GetComponent<MeshFilter>();
        if(m_MeshFilter == null) m_MeshFilter = go.AddComponent<MeshFilter>();
        m_MeshRenderer = go.GetComponent<MeshRenderer>();
        if(m_MeshRenderer == null) m_MeshRenderer = go.AddComponent<MeshRenderer>();
        m_MeshFilter.mesh = m_Mesh;
        AddMaterial(mat);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetMaterial(Material mat)
    {
        Material[] mats = { mat };
        SetMaterials(mats);
    }

    /// <summary>
    /// Grows the array by one and fills the new last slot, using a new material on the
    /// "Custom/Diffuse" shader when mat is null. Array.Resize allocates a new array, which is why
    /// the whole array is reassigned to the renderer afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Material AddMaterial(Material mat)
    {
        if(m_Materials.Length == 0) {
            m_MeshRenderer.sharedMaterials = m_Materials = new Material[1];
        } else {
            System.Array.Resize(ref m_Materials, m_Materials.Length + 1);
        }
        if(mat == null) mat = new Material(Shader.Find("Custom/Diffuse"));
        m_Materials[m_Materials.Length - 1] = mat;
        m_MeshRenderer.sharedMaterials = m_Materials;
        return mat;
    }

    /// <summary>
    /// Null entries are replaced in the caller's own array, which is then kept as m_Materials, so
    /// later writes the caller makes to that array reach this object's list.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetMaterials(Material[] mats)
    {
        for(int i = 0, imax = mats.Length; i < imax; ++i) {
            Material mat = mats[i];
            if(mat == null) mats[i] = new Material(Shader.Find("Custom/Diffuse"));
        }
        m_MeshRenderer.sharedMaterials = m_Materials = mats;
    }

    /// <summary>
    /// Destroys the mesh and every material in the list, including ones callers passed in, then
    /// leaves an empty list so the getters can rebuild a default.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Free()
    {
        BuildUtility.Destroy(m_Mesh);
        for(int i = 0, imax = m_Materials.Length; i < imax; ++i) {
            BuildUtility.Destroy(m_Materials[i]);
        }
        m_Materials = new Material[0];
        m_Mesh = null;
    }
}
