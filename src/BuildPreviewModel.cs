/*
 * Unity component storing one preview object's index, transform, renderer, mesh filter, colliders
 * and BuildPreview.
 */
using UnityEngine;

public class BuildPreviewModel : MonoBehaviour
{
    public int index;

    public Transform trans;

    public MeshRenderer mr;

    public MeshFilter mf;

    public BoxCollider[] cols;

    public BuildPreview buildPreview;
}
