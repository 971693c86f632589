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

	// The count starts from the tick the game UI opens at.
	public override void _OnOpen()
	{
		UIAutoSave.lastSaveTick = GameMain.gameTick;
		this.showTime = 0f;
		this.contentCanvas.alpha = 0f;
	}

	// The game saves itself each autoSaveTime seconds of game time (the options' value; 0 saves never), and
	// the notice shows for a while after.
	public override void _OnUpdate()
	{
		UIAutoSave.autoSaveTime = (float)DSPGame.globalOption.autoSaveTime;
		if (this.showTime > 0f)
		{
			this.showTime -= Time.deltaTime;
			this.contentCanvas.alpha = (this.showTime > 0f) ? 1f : 0f;
		}
		if (UIAutoSave.autoSaveTime <= 0f || !GameMain.isRunning)
		{
			return;
		}
		this.nextSaveCountDown = UIAutoSave.autoSaveTime - (float)(GameMain.gameTick - UIAutoSave.lastSaveTick) / 60f;
		if (this.nextSaveCountDown <= 0f)
		{
			UIAutoSave.lastSaveTick = GameMain.gameTick;
			bool saved = GameSave.AutoSave();
			this.saveText.text = (saved ? "自动保存完成" : "自动保存失败").Translate();
			this.showTime = 3f;
			this.contentCanvas.alpha = 1f;
		}
	}
}
