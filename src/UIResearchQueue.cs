using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIResearchQueue : ManualBehaviour
{
    public struct ObjectState
    {
        public float target;
        public float pos;
        public float vel;
        public float acc;
        public void DoPhysics(int iterationCount, float overshootFactor, float dampFactor)
        {
        }
        public void SetImmediately(float _pos)
        {
        }
    }

    public UIGame uiGame;
    public UIResearchQueueNode nodePrefab;
    [System.NonSerialized]
    public UIResearchQueueNode[] nodes;
    public UITechTip techTip;
    public UIButton pauseButton;
    public UIButton resumeButton;
    public RectTransform pauseTrans;
    public RectTransform resumeTrans;
    public RectTransform trans;
    public RectTransform nodeParentTrans;
    [SerializeField]
    public UIGenericMenuButton menuButton;
    public Camera uiCamera;
    public GameHistoryData history;
    public GameStatData statistics;
    public bool needAlwaysShow;

    // always show
    public static bool alwaysShow;

    // tweaks
    public float hoverRatio;
    public int maxDraggingOverLen;
    public int maxNodeOffsetLen;
    public float overshootFactor;
    public float dampFactor;

    // dragging
    public bool dragging;
    public float draggingOffset;
    public float startDraggingPos;
    public int startDraggingIndex;
    public int[] draggingOrders;
    public int nodeLen;
    public bool rightClickStopDrag;

    public ObjectState[] nodeStates;
    public ObjectState pauseState;
    public ObjectState resumeState;
    public List<int> draggingNodesIndices;
    public long prevGameTick;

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
    public override void _OnRegEvent()
    {
    }
    public override void _OnUnregEvent()
    {
    }
    public void DetermineVisible()
    {
    }
    public void DetermineVisibleInTechTree()
    {
    }
    public override void _OnOpen()
    {
    }
    public override void _OnClose()
    {
    }
    public void OpenTechTip(TechProto tech, int lvinc, float x)
    {
    }
    public void CloseTechTip()
    {
    }
    public void UpdateDragState(int unlockTechId, int unlockLv)
    {
    }
    public void ResetTipHoverTime()
    {
    }
    public void UpdateNodes(int physicsIterationCount = 0)
    {
    }
    public override void _OnLateUpdate()
    {
    }
    public void OnTechUnlocked(int techId, int level, bool unlockDirect)
    {
    }
    public void OnTechButtonLeftClick(int index)
    {
    }
    public void OnTechButtonRightClick(int index)
    {
    }
    public void OnPauseClick(int obj)
    {
    }
    public void OnResumeClick(int obj)
    {
    }
    public void OnTechButtonMouseDown(int data, PointerEventData.InputButton inputButton)
    {
    }
    public void UpdateDragging()
    {
    }
    public bool IsPreTech(int techId, int[] preTechs, int[] preTechsImplicit)
    {
        return default;
    }
    public void ResetDraggingOrders()
    {
    }
    public void StopDrag(bool apply)
    {
    }
    public void RearrangeNodes()
    {
    }
    public void UpdateStateBtns(int physicsIterationCount)
    {
    }
    public void ResetObjectStates()
    {
    }
    public void SetBtnsTarget(float resumeTarget, float pauseTarget)
    {
    }
}
