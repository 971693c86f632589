/*
 * Handles the bone inspector's info section. It copies and pastes a bone's transform through
 * BlueprintCopyTool's module copy state, and switches the home box to Custom when the home field's
 * edit ends. It also mirrors one child bone of the current block onto another, a process spread
 * over several calls. The mirror button stores the current bone as _mirrorDstId, a confirmed box
 * on a VoxelBody stores it as _mirrorSrcId, and DoMirror copies the source into the destination.
 * The TMP tag and the Mirror log entries mark the pending state, and cancelling clears the ids and
 * reverts the log by preview state.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIMechaBoneInspectorInfo : UIMechaBoneInspectorBase
{
	public Button copyButton;
	public Button pasteButton;
	public Button mirrorButton;
	/// <summary>
	/// -1 means no bone is chosen; both ids index into the block's children list.
	/// </summary>
	public int _mirrorDstId = -1;
	public int _mirrorSrcId = -1;
	public UIMessageBox mirrorQuery;

	public override void _OnCreate()
	{
        base._OnCreate();
    }

	public override void _OnDestroy()
	{
		base._OnDestroy();
	}

	public override bool _OnInit()
	{
		return base._OnInit();
	}

	public override void _OnFree()
	{
		base._OnFree();
	}

	public override void _OnRegEvent()
	{
		variableInputTyper.typers[0].inputField.onEndEdit.AddListener(OnTyperEndEdit);
		copyButton.onClick.AddListener(OnCopyButtonClick);
		pasteButton.onClick.AddListener(OnPasteButtonClick);
		mirrorButton.onClick.AddListener(OnMirrorButtonClick);
		base._OnRegEvent();
	}

	private void OnTyperEndEdit(string _)
	{
		// Any typed home position switches the home box to Custom, so it no longer shows a preset.
		boneInspector.homeBox.itemIndex = MechaBoneData.HomePosition.Custom;
		boneInspector.homeBox.RefreshUI();
	}

	public override void _OnUnregEvent()
    {
		variableInputTyper.typers[0].inputField.onEndEdit.RemoveListener(OnTyperEndEdit);
        copyButton.onClick.RemoveListener(OnCopyButtonClick);
        pasteButton.onClick.RemoveListener(OnPasteButtonClick);
		mirrorButton.onClick.RemoveListener(OnMirrorButtonClick);
		base._OnUnregEvent();
	}

	public override void _OnOpen()
	{
        base._OnOpen();
    }

	public override void _OnClose()
	{
		base._OnClose();
	}

	public override void _OnUpdate()
	{
		base._OnUpdate();
		// Paste is enabled, checked every frame, only when copy data exists and its permission
		// mask holds the Transform flag.
		pasteButton.interactable = BlueprintCopyTool.moduleCopyTrans.hasCopyData && BlueprintCopyTool.moduleCopyTrans.permissionForPaste.boneMask.HasFlag(BlueprintCopyBoneMask.Transform);
	}

	public void OnCopyButtonClick()
    {
		if(BlueprintCopyTool.moduleCopyTrans.RequestCopyBone(boneInspector.dataController.mechaBone.id))
			UIRealtimeTip.Popup("蓝图模块拷贝成功".Translate());
		else
			UIRealtimeTip.Popup("蓝图模块拷贝失败".Translate());
	}

	public void OnPasteButtonClick()
    {
        if (BlueprintCopyTool.moduleCopyTrans.TryPasteBone(boneInspector.dataController.mechaBone))
		{
			boneInspector.forger.EditorDraggerRebuildShape();
            UIRealtimeTip.Popup("蓝图模块粘贴成功".Translate());
        }
        else
			UIRealtimeTip.Popup("蓝图模块粘贴失败".Translate());
    }

	public void OnMirrorButtonClick()
	{
		// The destination id is stored before the early returns, so it changes even when nothing
		// else happens.
		_mirrorDstId = boneInspector.dataController.mechaBone.id;

		if (UIRoot.streamingRequests > 0)
        {
			return;
        }

		// Bones tagged TRANSMIT or ROTATED can't be mirrored.
		if (boneInspector.dataController.mechaBone.tag.Contains(MechaBoneData.TAG.TRANSMIT, MechaBoneData.TAG.ROTATED))
		{
			UIRealtimeTip.Popup("MechaBone.MechaBoneData.Set mirror 0\nCant mirror.".Translate());
			return;
		}
		var chns = boneInspector.dataController.mechaBlock.children;
		// Refused when a child with a lower id already mirrors this bone.
		for (int i = 0; i < boneInspector.dataController.mechaBone.id; i++)
        {
			if (chns[i].tag.HasFlag(MechaBoneData.TAG.MIRROR) && chns[i].mirrorIndex == boneInspector.dataController.mechaBone.id)
            {
				UIRealtimeTip.Popup("MechaBone.MechaBoneData.Set mirror 2\nCant mirror.".Translate());
				return;
			}
        }

		if(boneInspector.dataController.mechaBone.id != 0)
        {
			// For a nonzero id, a later child that mirrors this bone while a source is pending
			// leads straight to DoMirror, with no query.
			for(int i = boneInspector.dataController.mechaBone.id + 1; i < chns.Count; i++)
            {
				if(chns[i].tag.HasFlag(MechaBoneData.TAG.MIRROR) && chns[i].mirrorIndex == boneInspector.dataController.mechaBone.id && _mirrorSrcId >= 0)
                {
					DoMirror();
					return;
				}
			}
        }
		mirrorButton.interactable = false;

		// If the query box is already open in form 2, a second press clears the source and
		// confirms the box as if Yes were pressed.
		if (mirrorQuery != null && mirrorQuery.isOpened && mirrorQuery.form == 2)
        {
			_mirrorSrcId = -1;
			mirrorQuery.CallYes();
		}
        else
        {
			mirrorQuery = UIMessageBox.Show("MechaBone.MechaBoneData.Set mirror 1".Translate(), $"MechaBone.MechaBoneData.Mirror id x {boneInspector.dataController.mechaBone.id}".Translate(),
			"Cancel".Translate(), "Confirm".Translate(), 2,
			() =>
			{
				_mirrorSrcId = -1;
				mirrorButton.interactable = true;
				UIRoot.instance.uiGame.mechaEditor.dataController.mechaBone.tag.Remove(MechaBoneData.TAG.TMP);
			},
			() =>
			{
				// Before a new pairing, any mirror pair on the destination is broken by clearing
				// MIRROR on both sides.
				if (chns[_mirrorDstId].tag.HasFlag(MechaBoneData.TAG.MIRROR))
                {
					int m = chns[_mirrorDstId].mirrorIndex;
					chns[m].tag.Remove(MechaBoneData.TAG.MIRROR);
					chns[_mirrorDstId].tag.Remove(MechaBoneData.TAG.MIRROR);
				}

				// Only a VoxelBody becomes a source, and only while no source is pending.
				if (boneInspector.dataController.mechaBone is VoxelBody && _mirrorSrcId < 0)
                {
					_mirrorSrcId = boneInspector.dataController.mechaBone.id;
					DataController.Log(LogCommandType.Mirror, this, this);
					var msg_box = UIMessageBox.ShowTimeout("确认模块镜像", "已将当前编辑模块作为镜像源,请选择需要对称的子模块\n点击带有镜像按钮的模块以选择镜像进行对称的镜像目标", 0f, 9999.0f,
					() =>
					{
						chns[_mirrorDstId].mirrorIndex = -1;
						_mirrorDstId = -1;
						_mirrorSrcId = -1;
						mirrorButton.interactable = true;
						UIRoot.instance.uiGame.mechaEditor.dataController.RevertLogByPreviewState(LogCommandType.Mirror);
					},
					() =>
					{
						// On confirm the source's mirrorIndex points at the destination, and the
						// first dragger's mirror is switched on.
						UIRoot.instance.uiGame.mechaEditor.dataController.mechaBlock.children[_mirrorSrcId].mirrorIndex = _mirrorDstId;
						UIRoot.instance.uiGame.mechaEditor.dataController.draggers[0].mirror.isEnabled = true;
						boneInspector.forger.EditorBlockRebuildShapeInEditor();
						DataController.Log(LogCommandType.Mirror, this, this);
					});
				}
			});
			// The TMP tag marks the current bone as part of the pending mirror; the Cancel
			// callback removes it.
			UIRoot.instance.uiGame.mechaEditor.dataController.mechaBone.tag.Add(MechaBoneData.TAG.TMP);
		}
        

		
	}

	public void DoMirror()
    {
		var chns = boneInspector.dataController.mechaBlock.children;
		var src = _mirrorSrcId;
		var dst = _mirrorDstId;
		//对称操作:只记录编辑TMP
		if (chns[dst].tag.HasFlag(MechaBoneData.TAG.MIRROR))//需要重复执行两次:前往重新镜像的bone取消镜像然后前往对称bone取消镜像
		{
			int m = chns[dst].mirrorIndex;
			chns[m].tag.Remove(MechaBoneData.TAG.MIRROR);
			chns[dst].tag.Remove(MechaBoneData.TAG.MIRROR);
		}
        {

			// The destination's TMP state is saved before the duplicate overwrites that bone, so
			// it can be restored afterwards.
			bool tmp = chns[dst].tag.HasFlag(MechaBoneData.TAG.TMP);
			DataController.mirrorSet.Clear();
			// The destination is replaced by a duplicate of the source, then tagged MIRROR,
			// stripped of ROOT, locked together with the source, and pointed back at the source.
			chns[dst] = chns[src].Duplicate();
			if (tmp)
				chns[dst].tag.Add(MechaBoneData.TAG.TMP);
			else
				chns[dst].tag.Remove(MechaBoneData.TAG.TMP);
			chns[dst].tag.Add(MechaBoneData.TAG.MIRROR);
			chns[dst].tag.Remove(MechaBoneData.TAG.ROOT);
			chns[dst].lockState = MechaBoneState.Locked;
			chns[src].lockState = MechaBoneState.Locked;
			chns[dst].mirrorIndex = src;
			{
				// The copy is reflected across x: position x is negated, so (2, 1, 0) becomes (-2,
				// 1, 0), and scale takes the source's with z negated.
				Vector3 oldMirrorTransPos = chns[dst].transform.position;
				oldMirrorTransPos.x = -oldMirrorTransPos.x;
				chns[dst].transform.position = oldMirrorTransPos;
				chns[dst].transform.rotation.SetFromToRotation(Vector3.up, -chns[src].transform.up);
				chns[dst].transform.scale.Set(chns[src].transform.scale.x, chns[src].transform.scale.y, -chns[src].transform.scale.z);
			}
			// The block's mirror combine and each non-null child's mirror bone are rebuilt before
			// the state is saved and logged.
			UIRoot.instance.uiGame.mechaEditor.dataController.mechaBlock.RebuildMirrorCombineChildren();
			foreach (var bone in UIRoot.instance.uiGame.mechaEditor.dataController.mechaBlock.children)
				if (bone != null)
					bone.RebuildMirrorBone();
			UIRoot.instance.uiGame.mechaEditor.dataController.SaveCurrentShapeState();
			DataController.Log(LogCommandType.Mirror, this, this);
			// Reopening the inspector refreshes its sections for the changed bone.
			boneInspector.OnOpen();
			mirrorButton.interactable = true;
		}
	}

	public void RevertMessageTempState()
    {
		UIRoot.instance.uiGame.mechaEditor.dataController.RevertLogByPreviewState(LogCommandType.Mirror);
	}

	// The typers of the bone's home position inputs (the first: the home position's own input).
	public class VariableInputTyper : MonoBehaviour
	{
		public Typer homeTyper;

		/// <summary>
		/// Each read builds a new one-element array, so typers[0] is always homeTyper.
		/// </summary>
		public Typer[] typers { get { return new Typer[] { homeTyper }; } }
	}

	public class Typer : MonoBehaviour
	{
		public InputField inputField;
	}

	public VariableInputTyper variableInputTyper;
}
