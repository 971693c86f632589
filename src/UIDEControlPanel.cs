/*
 * Root panel of the Dyson sphere editor's interface. It links the hierarchy, inspector, toolbox,
 * the add-layer and add-orbit dialogues and the six info sections to the editor and to itself,
 * then drives their create, init, open and close in a fixed order. It also holds cursor and page
 * state, plus three nested helpers: one listing the layers to copy, one turning layers into a text
 * blueprint and back, and one closing the whole editor. Copying writes the editor's bpText and
 * applying reads it, so a blueprint passes between spheres only as that text.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Experimental.Rendering;

public class UIDEControlPanel : ManualBehaviour
{
	public const double kScaleFactor = 0.00025;

	public GameData gameData;

	[UnityEngine.SerializeField]
	public UIDysonEditor editor;

	[UnityEngine.SerializeField]
	public RectTransform selfRect;

	[UnityEngine.Header("SubUIs")]
	[UnityEngine.SerializeField]
	public UIDETopFunction topFunction;

	[UnityEngine.SerializeField]
	public UIDEHierarchy hierarchy;

	[UnityEngine.SerializeField]
	public UIDEInspector inspector;

	[UnityEngine.SerializeField]
	public UIDEToolbox toolbox;

	[UnityEngine.SerializeField]
	public UIDEPaintingbox paintingbox;

	[UnityEngine.SerializeField]
	public UIDEAddSwarmDialogue addSwarmOrbitDialogue;

	[UnityEngine.SerializeField]
	public UIDEAddLayerDialogue addLayerDialogue;

	[UnityEngine.SerializeField]
	public UIScifiTip brushCursorErrorTip;

	[UnityEngine.SerializeField]
	public UIScifiTip orbitErrorTip;

	[UnityEngine.SerializeField]
	public Text modeText;

	[UnityEngine.SerializeField]
	public Text modeText2;

	[UnityEngine.Header("Settings")]
	[UnityEngine.SerializeField]
	public Color normalColor1;

	[UnityEngine.SerializeField]
	public Color normalColor2;

	[UnityEngine.SerializeField]
	public Color normalColor3;

	[UnityEngine.SerializeField]
	public Color redColor1;

	[UnityEngine.SerializeField]
	public Color redColor2;

	[UnityEngine.SerializeField]
	public Color redColor3;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnCreate()
	{
		// All cross-references are assigned before any sub-interface is created; the six info
		// sections, then the hierarchy and the inspector, are created afterwards.
		this.hierarchy.editor = this.editor;
		this.hierarchy.inspector = this.inspector;
		this.inspector.editor = this.editor;
		this.inspector.controlPanel = this;
		this.inspector.hierarchy = this.hierarchy;
		this.addLayerDialogue.editor = this.editor;
		this.addLayerDialogue.controlPanel = this;
		this.addSwarmOrbitDialogue.editor = this.editor;
		this.addSwarmOrbitDialogue.controlPanel = this;
		this.buildConfig.controlPanel = this;
		this.toolbox.editor = this.editor;
		this.toolbox.nodeInputPanel.editor = this.editor;
		this.toolbox.nodeInputPanel.toolbox = this.toolbox;
		this.sphereInfo.editor = this.editor;
		this.layerInfo.editor = this.editor;
		this.layerInfo.controlPanel = this;
		this.swarmOrbitInfo.editor = this.editor;
		this.swarmOrbitInfo.controlPanel = this;
		this.nodeInfo.editor = this.editor;
		this.nodeInfo.controlPanel = this;
		this.frameInfo.editor = this.editor;
		this.frameInfo.controlPanel = this;
		this.shellInfo.editor = this.editor;
		this.shellInfo.controlPanel = this;
		// The six info sections are created in one loop, before the hierarchy and the inspector.
		foreach (ManualBehaviour info in new ManualBehaviour[] { this.sphereInfo, this.layerInfo, this.swarmOrbitInfo, this.nodeInfo, this.frameInfo, this.shellInfo })
		{
			info._Create();
		}
		this.hierarchy._Create();
		this.inspector._Create();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnDestroy()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool _OnInit()
	{
		// Only the hierarchy and the inspector receive game data, and they get whatever gameData
		// holds at this point.
		this.hierarchy._Init(this.gameData);
		this.inspector._Init(this.gameData);
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnFree()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnRegEvent()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUnregEvent()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
		// Opening shows the hierarchy, inspector and toolbox; the two add dialogues stay closed
		// until asked for.
		this.hierarchy._Open();
		this.inspector._Open();
		this.toolbox._Open();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
		// Closing starts with the dialogues, so no add dialogue stays open after the panel closes.
		this.addLayerDialogue._Close();
		this.addSwarmOrbitDialogue._Close();
		this.toolbox._Close();
		this.inspector._Close();
		this.hierarchy._Close();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnLateUpdate()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnViewStarChange(DysonSphere dysonSphere)
	{
		// Only the inspector is told of a new sphere here; the dialogues read the sphere
		// themselves when they open.
		this.inspector.OnViewStarChange(dysonSphere);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSelectionChange()
	{
	}

	[UnityEngine.SerializeField]
	public UIDESphereInfo sphereInfo;

	[UnityEngine.SerializeField]
	public UIDELayerInfo layerInfo;

	[UnityEngine.SerializeField]
	public UIDESwarmOrbitInfo swarmOrbitInfo;

	[UnityEngine.SerializeField]
	public UIDENodeInfo nodeInfo;

	[UnityEngine.SerializeField]
	public UIDEFrameInfo frameInfo;

	[UnityEngine.SerializeField]
	public UIDEShellInfo shellInfo;

	// The radii a new orbit can take, in the order of the orbit preferences.
	public static float[] orbitRadiuses = new float[] { 10000f, 20000f, 30000f, 40000f };

	public DESelection selection => this.editor.selection;
	public UIDEControlPanel.BlueprintPanel blueprintPanel = new UIDEControlPanel.BlueprintPanel();
	public UIDEControlPanel.BuildConfig buildConfig = new UIDEControlPanel.BuildConfig();
	public UIDEControlPanel.WindowControl windowCtl = new UIDEControlPanel.WindowControl();
	public int cursorState;
	public object cursorTarget;
	public int trackId;
	public int trackIndex;
	public int frameCounts;
	public int[] pages = new int[0];
	public int pageIndex;

	// Every info section of the inspector closes and lets go of the parts it showed.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HideAllInfos()
	{
		this.sphereInfo._Close();
		this.layerInfo._Close();
		this.swarmOrbitInfo._Close();
		this.nodeInfo._Close();
		this.frameInfo._Close();
		this.shellInfo._Close();
		this.sphereInfo.swarmPaints.Clear();
		this.swarmOrbitInfo.orbitIds.Clear();
		this.nodeInfo.nodes.Clear();
		this.frameInfo.frames.Clear();
		this.frameInfo.ShowPointAIndex.Clear();
		this.shellInfo.shells.Clear();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CloseAllBrushWindow()
	{
		// Setting the mode to None is the whole effect; no window is closed directly here.
		this.editor.brushMode = UIDysonEditor.EBrushMode.None;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPages(int[] pages, int index)
	{
		// The array is stored as given, not copied, so later changes by the caller show through.
		this.pages = pages;
		this.pageIndex = index;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetCursorState()
	{
		this.cursorState = 0;
		this.cursorTarget = null;
	}

	// The edit of the orbit ends (0: confirmed, 1: cancelled).
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnEditButtonClick(int obj)
	{
		// The editing cache is emptied first, then the inspector is refreshed from the current
		// selection.
		UIDysonEditor.editingSwarmOrbitIdCache.Clear();
		this.inspector.OnSelectionChange();
	}

	public class BlueprintPanel
	{
		/// <summary>
		/// Ids of the layers that Copy writes; an id outside 1..layers.Length-1, or one naming no
		/// layer, is skipped.
		/// </summary>
		public int[] layerIds = new int[0];

		// A single layer was pasted: a tip says so.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SinglePaste()
		{
			UIRealtimeTip.Popup("已根据蓝图构造".Translate());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LayerPaste()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FeedbackSinglePaste()
		{
		}
	}

	// The layer blueprint: the editor's blueprint text (bpText) holds, for each layer copied, a part
	// "L id radius inclination longitude", then its nodes "N protoId x y z", its frames "F protoId a b euler" and
	// its shells "S protoId a b c ..." (a, b, c: the layer's nodes in the order of its N parts), each ended by "; ".
	public class BuildConfig
	{
		public UIDEControlPanel controlPanel;

		// The layers that the blueprint panel names are written to the editor's blueprint text.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Copy()
		{
			UIDysonEditor editor = this.controlPanel.editor;
			StringBuilder sb = new StringBuilder();
			foreach (int id in this.controlPanel.blueprintPanel.layerIds)
			{
				// Id 0 and ids past the end of the array are treated like a missing layer and
				// skipped.
				DysonSphereLayer layer = id > 0 && id < editor.layers.Length ? editor.layers[id] : null;
				if (layer == null)
				{
					continue;
				}
				// A fresh dictionary is made per layer, so the numbers written in F and S parts
				// count from 0 within this layer.
				Dictionary<DysonNode, int> index = new Dictionary<DysonNode, int>();
				sb.Append(BuildConfig.Line("L", layer.id, layer.orbitRadius, layer.protoOrbit.inclination, layer.protoOrbit.longitude));
				// Pool slot 0 is skipped and empty slots are not written; for example, nodes in
				// slots 1 and 3 with slot 2 empty become indices 0 and 1.
				for (int i = 1; i < layer.nodeCursor; i++)
				{
					DysonNode node = layer.nodePool[i];
					if (node != null)
					{
						// index.Count before the insert is the node's position among the N parts
						// written so far for this layer.
						index[node] = index.Count;
						sb.Append(BuildConfig.Line("N", node.protoId, node.pos.x, node.pos.y, node.pos.z));
					}
				}
				for (int i = 1; i < layer.frameCursor; i++)
				{
					DysonFrame frame = layer.framePool[i];
					if (frame != null)
					{
						// The euler flag is written as 1 or 0 so that it parses back as a number.
						sb.Append(BuildConfig.Line("F", frame.protoId, index[frame.nodeA], index[frame.nodeB], frame.euler ? 1 : 0));
					}
				}
				for (int i = 1; i < layer.shellCursor; i++)
				{
					DysonShell shell = layer.shellPool[i];
					if (shell != null)
					{
						sb.Append("S " + shell.protoId + " " + string.Join(" ", shell.nodes.ConvertAll((DysonNode n) => index[n])) + "; ");
					}
				}
			}
			// The text replaces any earlier blueprint, and the cursor goes back to its start.
			editor.bpText = sb.ToString();
			editor.bpCursor = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string Line(string kind, params object[] values)
		{
			// The invariant culture keeps the decimal point a dot; for example, Line("L", 3,
			// 4000.5f, 10f, 20f) gives "L 3 4000.5 10 20; ".
			return kind + " " + string.Join(" ", System.Array.ConvertAll(values, (object v) => System.Convert.ToString(v, CultureInfo.InvariantCulture))) + "; ";
		}

		// The blueprint text is built into the sphere: one layer into the layer in view (a new layer where the editor
		// is on none), several into the layers of their ids (made where missing); the parts of each are replaced by
		// the blueprint's, placed at its radius. A text that can't be read changes nothing and says so.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyDysonSphereLayerBluePrint(DysonSphere sphere)
		{
			UIDysonEditor editor = this.controlPanel.editor;
			List<string> kinds = new List<string>();
			List<float[]> values = new List<float[]>();
			try
			{
				// Parts are split on ';' or a newline and trimmed; a part whose first word is not
				// L, N, F or S, such as the empty one after the last "; ", is dropped.
				foreach (string line in (editor.bpText ?? "").Split(';', '\n'))
				{
					string[] words = line.Trim().Split(' ');
					if (words[0] == "L" || words[0] == "N" || words[0] == "F" || words[0] == "S")
					{
						kinds.Add(words[0]);
						// The single-letter kind word becomes 0, so v[1] is the first number: "N 1
						// 0.5 0 0" gives {0, 1, 0.5, 0, 0}.
						values.Add(System.Array.ConvertAll(words, (string w) => w.Length == 1 && char.IsLetter(w[0]) ? 0f : float.Parse(w, CultureInfo.InvariantCulture)));
					}
				}
			}
			catch (System.FormatException)
			{
				// One unparsable number discards the whole text, so nothing is built from part of
				// it.
				kinds.Clear();
			}
			// An empty result, or one that does not start with a layer part, is reported as
			// corrupt data and the sphere is left untouched.
			if (kinds.Count == 0 || kinds[0] != "L")
			{
				UIRealtimeTip.Popup(("DysonBlueprint" + DysonBlueprintDataIOError.DataCorruption.ToString()).Translate(), true);
				return;
			}
			int layerCount = kinds.FindAll((string k) => k == "L").Count;
			DysonSphereLayer layer = null;
			List<int> nodeIds = new List<int>();
			for (int n = 0; n < kinds.Count; n++)
			{
				float[] v = values[n];
				if (kinds[n] == "L")
				{
					// With exactly one L part, the layer in view is used whatever id the blueprint
					// carries; with several, each goes to the layer of its own id.
					layer = layerCount == 1 ? editor.selection.viewLayer : sphere.layersIdBased[(int)v[1]];
					// AddLayer gets the blueprint's radius, inclination and longitude; if it
					// refuses, layer stays null and the N, F and S parts up to the next L are
					// skipped.
					layer = layer ?? sphere.AddLayer(v[2], v[3], v[4]);
					if (layer != null)
					{
						// Shells and frames are cleared before the nodes they are built on.
						layer.ClearShells();
						layer.ClearFrames();
						layer.ClearNodes();
					}
					// Node numbers restart for each layer, matching the per-layer index that Copy
					// wrote.
					nodeIds.Clear();
				}
				else if (layer != null && kinds[n] == "N")
				{
					// Only the direction of the stored position is kept: (0.5, 0, 0) on a layer of
					// radius 4000 lands at (4000, 0, 0).
					nodeIds.Add(layer.NewDysonNode((int)v[1], new Vector3(v[2], v[3], v[4]).normalized * layer.orbitRadius));
				}
				else if (layer != null && kinds[n] == "F")
				{
					// Blueprint node numbers map through nodeIds to the ids NewDysonNode returned;
					// for example, index 1 is the second node made for this layer.
					layer.NewDysonFrame((int)v[1], nodeIds[(int)v[2]], nodeIds[(int)v[3]], v[4] != 0f);
				}
				else if (layer != null && kinds[n] == "S")
				{
					List<int> shellNodes = new List<int>();
					// Every number after the proto id is a node index into this layer's nodeIds,
					// taken in order.
					for (int i = 2; i < v.Length; i++)
					{
						shellNodes.Add(nodeIds[(int)v[i]]);
					}
					layer.NewDysonShell((int)v[1], shellNodes);
				}
			}
		}
	}

	public class WindowControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ForceClose()
		{
			// Goes through the UIRoot singleton, so this closes the editor window from wherever it
			// is called.
			UIRoot.instance.uiGame.dysonEditor._Close();
		}
	}
}
