/*
 * Shows the research queue as a row of nodes, one for each tech in history.techQueue before its
 * first 0, with pause and resume buttons that set history.currentTech. _OnInit must run first,
 * since the updates and handlers all read history. Each late update re-checks visibility, node
 * data and button state, so history changes show up there. Nodes are cloned from the prefab as the
 * queue grows and then kept. Each node carries its queue index in button.data for the click
 * handlers.
 */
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

    // The node prefab is a template only.
    public override void _OnCreate()
    {
        nodes = new UIResearchQueueNode[0];
        // Instantiate copies this inactive state, so new nodes start hidden until UpdateNodes
        // turns on those within the queue.
        nodePrefab.gameObject.SetActive(false);
    }
    public override void _OnDestroy()
    {
    }
    // The queue of the game given as its data.
    public override bool _OnInit()
    {
        // data must be a GameData; with any other type the as-cast yields null and reading history
        // throws.
        GameData gameData = data as GameData;
        history = gameData.history;
        return true;
    }
    public override void _OnFree()
    {
    }
    public override void _OnRegEvent()
    {
        // Each += adds another handler, so _OnUnregEvent must remove the same two, or a second
        // registration makes each click fire twice.
        pauseButton.onClick += OnPauseClick;
        resumeButton.onClick += OnResumeClick;
    }
    public override void _OnUnregEvent()
    {
        pauseButton.onClick -= OnPauseClick;
        resumeButton.onClick -= OnResumeClick;
    }
    // The queue shows while a tech is queued, or always when so set.
    public void DetermineVisible()
    {
        // A 0 ends the queue, so a non-zero first entry means at least one tech is queued.
        bool visible = alwaysShow || history.techQueue[0] != 0;
        if (gameObject.activeSelf != visible)
        {
            gameObject.SetActive(visible);
        }
    }
    public void DetermineVisibleInTechTree()
    {
    }
    public override void _OnOpen()
    {
        DetermineVisible();
        UpdateNodes();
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
    // A node for each queued tech, with the part of its hashes uploaded; the nodes past the queue hide.
    public void UpdateNodes(int physicsIterationCount = 0)
    {
        int[] queue = history.techQueue;
        // The count is the index of the first 0, or the whole array if there is none: {5, 7, 0, 0}
        // and {5, 7} both give 2.
        int count = Array.IndexOf(queue, 0);
        if (count < 0)
        {
            count = queue.Length;
        }
        // The array only grows; nodes beyond a shorter queue are hidden below, not destroyed.
        if (nodes.Length < count)
        {
            int oldLen = nodes.Length;
            Array.Resize(ref nodes, count);
            for (int i = oldLen; i < count; i++)
            {
                nodes[i] = Instantiate<UIResearchQueueNode>(nodePrefab, nodeParentTrans);
                // Handlers are attached once, at creation; SetData puts the node's queue index in
                // button.data for them.
                nodes[i].button.onClick += OnTechButtonLeftClick;
                nodes[i].button.onRightClick += OnTechButtonRightClick;
            }
        }
        for (int i = 0; i < nodes.Length; i++)
        {
            if (i < count)
            {
                TechState state = history.techStates[queue[i]];
                // Uploaded over needed hashes, e.g. 300 of 1200 gives 0.25; a need of 0 or less
                // gives 0 and avoids dividing by zero.
                double fillAmount = (state.hashNeeded > 0) ? ((double)state.hashUploaded / (double)state.hashNeeded) : 0.0;
                // Nodes sit left to right by their own width: a node 40 wide at index 2 puts x at
                // 80.
                nodes[i].SetData(history.currentTech, queue, i, fillAmount, 0, nodes[i].trans.sizeDelta.x * i, this);
            }
            if (nodes[i].gameObject.activeSelf != (i < count))
            {
                nodes[i].gameObject.SetActive(i < count);
            }
        }
        nodeLen = count;
    }
    public override void _OnLateUpdate()
    {
        // Runs every late update, so queue changes made by the handlers or elsewhere reach the
        // nodes and buttons here.
        DetermineVisible();
        UpdateNodes();
        UpdateStateBtns(0);
    }
    public void OnTechUnlocked(int techId, int level, bool unlockDirect)
    {
    }
    // The tech opens in the tech tree, selected there and in the middle of its view.
    public void OnTechButtonLeftClick(int index)
    {
        UITechTree techTree = uiGame.techTree;
        // If no tree node matches the queued tech, the window still opens but nothing is selected.
        if (!techTree.active)
        {
            uiGame.ToggleWindow(UIGame.TECH_WINDOW);
        }
        UITechNode node;
        if (techTree.nodes.TryGetValue(history.techQueue[index], out node))
        {
            // Clearing the old selection keeps only one node marked selected.
            if (techTree._selected != null)
            {
                techTree._selected.selected = false;
            }
            techTree._selected = node;
            node.selected = true;
            techTree.centerViewNode = node;
        }
    }
    // The tech leaves the queue.
    public void OnTechButtonRightClick(int index)
    {
        history.DequeueTech(index);
    }
    // The research pauses: no tech is current while the queue waits.
    public void OnPauseClick(int obj)
    {
        history.currentTech = 0;
    }
    // The research goes on with the first tech of the queue.
    public void OnResumeClick(int obj)
    {
        // With an empty queue this writes 0, but the resume button only shows while the first
        // entry is non-zero.
        history.currentTech = history.techQueue[0];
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
    // The pause button shows while a tech is researched, the resume button while the queue is paused.
    public void UpdateStateBtns(int physicsIterationCount)
    {
        // Paused needs no current tech and a queued one: currentTech 0 with queue {5, 0} shows
        // resume, while an empty queue shows pause.
        bool paused = history.currentTech == 0 && history.techQueue[0] != 0;
        if (pauseButton.gameObject.activeSelf != !paused)
        {
            pauseButton.gameObject.SetActive(!paused);
        }
        if (resumeButton.gameObject.activeSelf != paused)
        {
            resumeButton.gameObject.SetActive(paused);
        }
    }
    public void ResetObjectStates()
    {
    }
    public void SetBtnsTarget(float resumeTarget, float pauseTarget)
    {
    }
}
