/*
 * Holds the parts for drawing a galaxy's stars: prefabs for star points, name labels and
 * connection lines, the selection and birth point renderers, colors by star kind, and pools of
 * star and connection entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIVirtualStarmap : ManualBehaviour
{
    /// <summary>
    /// One line between starA and starB, drawn by its own LineRenderer, with an active flag.
    /// </summary>
    public class ConnNode
    {
        public bool active;
        public StarData starA;
        public StarData starB;
        public LineRenderer lineRenderer;
    }
    /// <summary>
    /// One star entry: its StarData, point renderer, name label and the label's text in
    /// textContent.
    /// </summary>
    public class StarNode
    {
        public bool active;
        public StarData starData;
        public MeshRenderer pointRenderer;
        public Text nameText;
        public string textContent;
    }

    [SerializeField]
    public Transform mapGroup;
    [SerializeField]
    public RectTransform textGroup;

    [SerializeField]
    public MeshRenderer starPointPrefab;
    [SerializeField]
    public MeshRenderer starPointSelection;
    [SerializeField]
    public MeshRenderer starPointBirth;
    [SerializeField]
    public Text nameTextPrefab;
    [SerializeField]
    public LineRenderer connLinePrefab;

    /// <summary>
    /// A Gradient, which Unity evaluates over 0 to 1; neutron stars, white dwarfs and black holes
    /// have their own fixed colors below.
    /// </summary>
    public Gradient starColors;
    public Color neutronStarColor;
    public Color whiteDwarfColor;
    public Color blackholeColor;
    public string clickText;
    public GalaxyData _galaxyData;
    public List<StarNode> starPool;
    public List<ConnNode> connPool;
    public GalaxyData galaxyData {
        get {
            return default;
        }
        set {
        }
    }
    public void OnGalaxyDataReset()
    {
    }
    public override void _OnCreate()
    {
    }
    public override void _OnDestroy()
    {
    }
    public override bool _OnInit()
    {
        return default;
    }
    public override void _OnFree()
    {
    }
    public override void _OnOpen()
    {
    }
    public override void _OnClose()
    {
    }
    public override void _OnLateUpdate()
    {
    }
}
