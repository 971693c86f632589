/*
 * Drives a thread-mask experiment from the Inspector. While testPossibleConditions is set, ticking
 * moveNext starts a run. Every second of accumulated frame time, the run may record the worker
 * mask of threadCtrl's grid at index 1 as a binary string, depending on the begin and end
 * counters, and then asks MoveToNextPossibleCondition whether to go on. A key or mouse press
 * aborts the run and clears the mask and counters. The refresh, mask and thread-count branches and
 * the helper methods contain no statements.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TestCustomThreadCondition : MonoBehaviour
{
    [Header("恢复当前设置")]
    [SerializeField]
    public bool refresh;
    [Header("更新线程数")]
    [SerializeField] public int workerThreadCount;
    [SerializeField] public bool updateWorkThreadCount;
    [Header("更新Mask")]
    [SerializeField] public string mainThreadMask;
    [SerializeField] public List<string> workerThreadMasks;
    [SerializeField] public bool updateThreadMask;
    [Header("在当前主线程掩码和线程数设置下测试一些可能卡顿的情况")]
    [SerializeField] public bool testPossibleConditions;
    [SerializeField] public bool moveNext;
    public GameThreadController threadCtrl;
    public float timer;
    public bool isTesting;
    public long beginCounter;
    public long endCounter;
    public ulong testWorkerThreadMask;

    public void OnEnable()
    {
    }

    public void OnDisable()
    {
    }

    public void Update()
    {
        if (refresh)
        {
        }

        if (updateThreadMask)
        {
        }

        if (updateWorkThreadCount)
        {
        }

        if (testPossibleConditions)
        {
        }

        // The abort check and the timer run only while isTesting is true. The moveNext check below
        // runs on every frame while this flag is set, so ticking moveNext in the Inspector starts
        // a run.
        if (testPossibleConditions)
        {
            if (isTesting)
            {
                // anyKeyDown is true only on the frame a key or mouse button goes down, so holding
                // a key does not abort a run again on each later frame.
                if (Input.anyKeyDown && Input.anyKey)
                {
                    isTesting = false;
                    testWorkerThreadMask = 0;
                    beginCounter = 0;
                    endCounter = 0;
                    // Clears the input state for the rest of the frame, so the press that aborted
                    // the run does not also reach other input handlers.
                    Input.ResetInputAxes();
                }
                else if (timer >= 1f)
                {
                    // The timer resets to zero rather than subtracting one second, so overshoot is
                    // dropped: a timer of 1.01 becomes 0, not 0.01.
                    timer = 0;
                    // The moveNext value assigned on the next line is overwritten at once, so in
                    // this branch the continue decision depends only on what
                    // MoveToNextPossibleCondition returns.
                    if (endCounter > beginCounter)
                    {
                        moveNext = true;
                        moveNext = MoveToNextPossibleCondition();
                    }
                    else
                    {
                        // The mask is cast to long and written in base 2 without leading zeros;
                        // for example, a mask of 11 is stored as "1011".
                        workerThreadMasks.Add(Convert.ToString((long)threadCtrl.grids[1].task.threadMask, 2));
                        moveNext = MoveToNextPossibleCondition();
                    }
                }
                else
                {
                    // The timer grows only on frames that skip the check above, so the check fires
                    // on the first frame after the sum reaches 1; at 60 fps that is about 61
                    // frames.
                    timer += Time.deltaTime;
                }
            }

            // Clearing moveNext here makes one tick start exactly one run. A true result from
            // MoveToNextPossibleCondition would also keep the run going through this branch.
            if (moveNext)
            {
                moveNext = false;
                isTesting = true;
            }
        }
    }

    public void ThreadCountOption2Real()
    {
    }

    public void ThreadCountReal2Option()
    {
    }

    public void PrepareTestData()
    {
    }

    public bool MoveToNextPossibleCondition()
    {
        // Always returns false, so the first one-second check ends a run: moveNext stays false and
        // isTesting is never set again until moveNext is ticked.
        return false;
    }

    public ulong GetNextMainThreadCombination(ulong current, ulong mainThreadMask)
    {
        // Returns 0 for any current mask and main-thread mask.
        return 0;
    }
}
