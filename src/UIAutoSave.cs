/*
 * Holds the autosave notice's references (a canvas group, a tweener, two texts and a tip button)
 * and its timing values, two of which are static and so shared by every instance.
 */
using UnityEngine;
using UnityEngine.UI;
using GALRIDOR;

public class UIAutoSave : ManualBehaviour
{
	[SerializeField]
	public CanvasGroup contentCanvas;

	[SerializeField]
	public Tweener contentTweener;

	[SerializeField]
	public Text saveText;

	[SerializeField]
	public Text checkText;

	[SerializeField]
	public UIButton checkTipButton;

	public static float autoSaveTime;

	public static long lastSaveTick;

	public float nextSaveCountDown;

	public float showTime;
}
