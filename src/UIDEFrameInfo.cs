/*
 * Shows details of the hovered or viewed frame in the Dyson editor and fills up to eight prototype
 * buttons from the shared clipboard on every update. _OnUpdate builds a title from the current
 * selection and sums the frame counts of the current layer's orbits into a count label. It then
 * scans the clipboard buffer for entries with protoId 2511 whose orbit has no solar latitude
 * defined, and binds and shows one button per match. The int a clicked button passes goes to
 * OnFrameProtoButtonClick, which stores a track id and a capped frame count on the control panel.
 * The sbw builder is shared by both labels and is cleared before each one is written.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.UI;
using Unity.Profiling;

public class UIDEFrameInfo : ManualBehaviour
{
	[SerializeField] public UIDysonEditor editor;
	[SerializeField] public UIDEControlPanel controlPanel;

	[SerializeField] public RectTransform selfRect;
	[SerializeField] public UIDEPointDescGraph graph;
	[SerializeField] public Text titleText;
	[SerializeField] public Text frameGenText;
	[SerializeField] public RectTransform frameOptionGroup;
	[SerializeField] public UIButton optionButtonPrefab;
	[SerializeField] public UIButton protoButton;
	[SerializeField] public UIButton[] frameProtoButtons;

	public static string frameIconPre = "Dyson sphere program/DE-Sequence/frame-";

	public bool showFrameOption;
	/// <summary>
	/// Created in _OnCreate with room for 24 entries and starts empty.
	/// </summary>
	public List<DysonFrame> frames;

	/// <summary>
	/// Scratch builder reused for the title and the count label; each writer clears it first.
	/// </summary>
	public StringBuilder sbw = new StringBuilder();

	public override void _OnCreate()
    {
        frames = new List<DysonFrame>(24);
    }

    public override void _OnDestroy()
    {
    }

    public override bool _OnInit()
    {
        return true;
    }

    public override void _OnFree()
    {
    }

    public override void _OnRegEvent()
    {
    }

    public override void _OnUnregEvent()
    {
    }

    public override void _OnOpen()
    {
    }

    public override void _OnClose()
    {
    }

    public override void _OnUpdate()
    {
        // With nothing hovered and nothing viewed, the title shows "..." and the rest of the
        // update is skipped this frame, so the count label and the buttons keep their previous
        // state.
        if (editor.selection.hoveredModel == null && editor.selection.viewModel == null)
        {
            sbw.Clear();
            sbw.Append("...");
            titleText.text = sbw.ToString();
            return;
        }

        sbw.Clear();
        // A hovered neuron frame is used only when no model is being viewed; the title then reads
        // "A - B", built from the ids of its two end nodes.
        if (editor.selection.viewModel == null && editor.selection.hoveredModel is DysonFrame { isNeurons: true } dysonFrame)
        {
            sbw.Append(dysonFrame.nodeA.id.ToDatString());
            sbw.Append(" ");
            sbw.Append("-");
            sbw.Append(" ");
            sbw.Append(dysonFrame.nodeB.id.ToDatString());
        }
        else if (editor.modelIdentify.TryGetValue(editor.selection.hoveredModel ?? editor.selection.viewModel, out int modelId))
        {
            sbw.Append((modelId + 1).ToDatString());
        }
        else
        {
            sbw.Append((-1).ToDatString());
        }

        titleText.text = sbw.ToString();


        // Sums frameCount over orbit slots below orbitRadiusCount and skips null slots; slots with
        // 3, null and 5 frames give "(8)".
        int count = 0;
        for (int j = 0; j < editor.layers[editor.layerIndex].orbitRadiusCount; j++)
        {
	        if (editor.layers[editor.layerIndex].orbits[j] is null) continue;
	        count += editor.layers[editor.layerIndex].orbits[j].frameCount;
        }
        sbw.Clear();
        sbw.Append("(");
        sbw.Append(count);
        sbw.Append(")");
        frameGenText.text = sbw.ToString();

        GameHistoryData history = GameMain.history;

        int num1 = 0;
        // Buttons are filled in clipboard buffer order, and only entries with protoId 2511 on an
        // orbit without a defined latitude are counted.
        for (int i = 0; i < GameMain.data.dysonSpheres.dysonClipboard.count; i++)
        {
	        if (GameMain.data.dysonSpheres.dysonClipboard.buffer[i].protoId == 2511)
	        {
		        if (!history.DysonLayerSolarLatDefined(GameMain.data.dysonSpheres.dysonClipboard.buffer[i].orbitId))
		        {
			        // At most eight buttons are filled; any further matches are ignored.
			        if (num1 >= 8) break;

			        // The handler is removed before it is added, so a button keeps a single
			        // handler even though this runs every frame.
			        frameProtoButtons[num1].onClick -= OnFrameProtoButtonClick;
			        frameProtoButtons[num1].onClick += OnFrameProtoButtonClick;

			        Image componentInChildren = frameProtoButtons[num1].GetComponentInChildren<Image>();
			        componentInChildren.sprite = GameMain.data.dysonSpheres.dysonClipboard.buffer[i].iconSprite;
			        componentInChildren.enabled = true;

			        frameProtoButtons[num1].tips.tipText = GameMain.data.dysonSpheres.dysonClipboard.buffer[i].description;
			        frameProtoButtons[num1].tips.tipTitle = GameMain.data.dysonSpheres.dysonClipboard.buffer[i].name + " x" + GameMain.data.dysonSpheres.dysonClipboard.buffer[i].count;
			        // num1 advances only after a button has been filled, so afterwards it equals
			        // the number of buttons shown.
			        frameProtoButtons[num1++].gameObject.SetActive(value: true);
		        }
	        }
        }
        // Buttons past the last filled one are unbound and hidden; three matches hide buttons 3
        // through 7.
        for (int i = num1; i < 8; i++)
        {
	        frameProtoButtons[i].onClick -= OnFrameProtoButtonClick;
	        frameProtoButtons[i].gameObject.SetActive(value: false);
        }
    }

    public override void _OnLateUpdate()
    {
    }

    public void SetTitleText()
    {
    }

    public void UpdateSelfInfo()
    {
    }

    public bool ColorEuqal(Color32 c1, Color32 c2)
    {
        // Exact match on all four channels; any single channel that differs gives false.
        return c1.r == c2.r && c1.g == c2.g && c1.b == c2.b && c1.a == c2.a;
    }

    public void OnFrameProtoButtonClick(int obj)
    {
	    // Only indices 0 to 25 are accepted; anything else is ignored.
	    if (obj < 0 || obj >= 26) return;
		
	    int num = GameMain.data.dysonSpheres.dysonClipboard.buffer[obj].count;
	    // The frame count is capped at 4: a clipboard count of 7 becomes 4, and 2 stays 2.
	    if (num > 4)
	    {
		    num = 4;
	    }
	    controlPanel.trackId = obj;
	    controlPanel.frameCounts = num;
	    if (editor.controlPanel.cursorState == 6 || editor.controlPanel.cursorState == 7)
	    {
		    ProtoIndexData proto = GameMain.data.dysonSpheres.dysonClipboard.buffer[obj];
		    // preferences.orbitId is treated as one-based; a value of 0 or less falls back to the
		    // first radius.
		    int index = editor.preferences.orbitId - 1;
		    if (index < 0)
		    {
			    index = 0;
		    }
		    // Builds a fresh orbit on the current layer from the entry's orbitId and the chosen
		    // radius, then resets the cursor and returns without clearing the inspector.
		    controlPanel.cursorTarget = new DysonOrbit(GameMain.data.dysonSpheres.dysonSphere, editor.layers[editor.layerIndex], proto.orbitId, UIDEControlPanel.orbitRadiuses[index], 0f);
		    controlPanel.ResetCursorState();
		    return;
	    }
	    editor.inspector.ClearRightInsp();
    }

    // Get Dyson Frames Proto 射线及格网
    public void OnFrameOptionButtonClick(int protoId)
    {
	    // Only ids 0 to 23 are accepted.
	    if ( protoId < 0 || protoId >= 24)
        {
            return;
        }

        // trackId is stored before the DEFactory check, so it changes even when the method then
        // returns early.
        controlPanel.trackId = protoId;
        if (editor.DEFactory is null)
        {
            return;
        }

        // In cursor states 6 and 7 only the cursor is reset; the inspector is left as it is.
        if (editor.controlPanel.cursorState == 6 || editor.controlPanel.cursorState == 7)
        {
            controlPanel.ResetCursorState();
            return;
        }
        editor.inspector.ClearRightInsp();
    }

	// The ends of the frames whose point A the info shows.
	public List<int> ShowPointAIndex = new List<int>();
}
