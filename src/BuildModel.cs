/*
 * Holds shared build-preview state: pooled preview transforms, mesh filters and models with a
 * cursor, factory and connection-gizmo references, three gizmo descriptions, and cursor and prompt
 * text.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuildModel
{
    public PlayerAction_Build actionBuild;

    public GameObject buildPreviewGroup;

    public List<Transform> previewTransforms;

    public List<MeshFilter> previewMeshFilters;

    public List<BuildPreviewModel> previewModels;

    public int previewModelCursor;

    /// <summary>
    /// Counts only previewTransforms; nothing here keeps the other two lists the same size.
    /// </summary>
    public int previewModelPoolLength => this.previewTransforms.Count;

    public FactoryModel factoryModel;

    public ConnGizmoGraph connGraph;

    public ConnGizmoRenderer connRenderer;

    public BuildGizmoDesc startGizmoDesc;

    public BuildGizmoDesc endGizmoDesc;

    public BuildGizmoDesc previewGizmoDesc;

    public int startGizmoObjId;

    public int endGizmoObjId;

    public bool previewGizmoOn;

    public int cursorState;

    public string cursorText;

    public string promptText;
}
