/*
 * Abstract base that gives each control panel inspector a serialized RectTransform.
 */
using UnityEngine;

public abstract class UIControlPanelInspector : ManualBehaviour
{
    [SerializeField] public RectTransform rectTransform;
}
