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
}
