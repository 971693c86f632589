using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UITutorial : ManualBehaviour
{
    public Sprite tutorialIcon;
    public string tutorialName;

    public UITutorialStep[] tutorialSteps;

    [NonSerialized]
    public int stepIndex;

    bool wt = false;

    // The tutorial this one shows, and its place in the manager's list.
    [NonSerialized]
    public TutorialProto tutorialProto;
    [NonSerialized]
    public int index;

    public Sprite guideWindowSprite;
    public string overrideNameText;

    // Whether the tutorial belongs to the main line of the window's list, and whether the done button only ends it.
    public bool mainline;
    public bool onlyMainline;

    // The tutorials that open this one in the window's list, and whether one of them is unlocked.
    [NonSerialized]
    public UITutorial[] preTutorials = new UITutorial[0];
    [NonSerialized]
    public bool rootActive;

    // The panel the done tutorial glides away with.
    public UIGamePanel glideAg;

    // Whether the tutorial records itself as the history's current one when it begins.
    [NonSerialized]
    public bool printHistory = true;

    public int ID
    {
        get
        {
            return tutorialProto.ID;
        }
    }

    // The tutorial runs and its behaviour is enabled.
    public bool enabledActive
    {
        get
        {
            return active && enabled;
        }
    }

    public bool isCompleted
    {
        get
        {
            return stepIndex >= tutorialSteps.Length;
        }
    }

    public void BeginTutorial()
    {
        stepIndex = 0;
        _Open();
        if (printHistory && GameMain.history != null)
        {
            GameMain.history.currentTutorial = ID;
        }
        if (tutorialSteps.Length > 0)
        {
            tutorialSteps[0].tutorial = this;
            tutorialSteps[0].OnBegin();
        }
    }

    public void EndTutorial()
    {
        _Close();
    }

    // The current step checks itself; a step whose progress is full passes to the next.
    public void DetermineStep()
    {
        if (isCompleted)
        {
            return;
        }
        UITutorialStep step = tutorialSteps[stepIndex];
        step.tutorial = this;
        step.OnUpdate();
        if (step.progress >= step.progressMax)
        {
            stepIndex++;
            if (!isCompleted)
            {
                tutorialSteps[stepIndex].tutorial = this;
                tutorialSteps[stepIndex].OnBegin();
            }
        }
    }

    public void GlideAway()
    {
        glideAg._Open();
    }
}
