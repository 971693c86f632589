/*
 * Shows the trash container's count against its capacity and handles two buttons: one opens the
 * trash window, the other removes stored trash. _OnOpen caches GameMain.data with its main player
 * and trash system. RefreshText and DetermineVisible do nothing until game data is cached, and the
 * clear button acts only when a player was found.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using GALRIDOR;

public class UITrashPanel : ManualBehaviour
{
	[SerializeField] public Camera uiCanvasCamera;
	[SerializeField] public UIGame uiGame;
	
	[SerializeField] public RectTransform rectTrans;
	
	[SerializeField] public UIButton toolButton;
	[SerializeField] public UIButton clearButton;
	[SerializeField] public UIButton toolFilterButton;
	[SerializeField] public UIButton clearFilterButton;
	
	[SerializeField] public Image toolFilterImage;
	[SerializeField] public Image clearFilterImage;
	
	[SerializeField] public Text countText;
	[SerializeField] public RectTransform pickCircleTrans;
	[SerializeField] public RectTransform pickActiveTrans;
	[SerializeField] public Tweener pickCircleTweener;
	[SerializeField] public Tweener pickActiveTweener;
	[SerializeField] public RawImage pickActiveImage;
	[SerializeField] public Color pickActiveColor;
	[SerializeField] public Color pickNotActiveColor;
	
	public GameData gameData;
	
	public Player player;
	
	public TrashSystem trashSystem;
	
	public int frame;
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool _OnInit()
	{
		return true;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnFree()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnRegEvent()
	{
		toolButton.onClick += OnToolButtonClick;
		clearButton.onClick += OnClearButtonClick;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUnregEvent()
	{
		toolButton.onClick -= OnToolButtonClick;
		clearButton.onClick -= OnClearButtonClick;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
		gameData = GameMain.data;
		// With no game data, player and trashSystem stay null.
		player = gameData?.mainPlayer;
		trashSystem = gameData?.trashSystem;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DetermineVisible()
	{
		if(gameData == null)
		{
			return;
		}
		if(!DSPGame.IsMenuDemo)
		{
			bool flag = this.gameData.testBed.NeedsDysonPower();
			// The rotation's w component is used as a flag. It is written as 1 minus the target: 1
			// when NeedsDysonPower is true, 0 when it is false. x, y and z are left as they are.
			if (Density.full - rectTrans.rotation.w  != (!flag ? 1f : 0f))
			{
				rectTrans.rotation = new Quaternion(rectTrans.rotation.x ,rectTrans.rotation.y, rectTrans.rotation.z, 1f - (!flag ? 1f : 0f));
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
		RefreshText();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshText()
	{
		if(gameData == null)
		{
			return;
		}
		// Reads through gameData.trashSystem rather than the cached field, e.g. "12/100".
		countText.text = gameData.trashSystem.container.trashCount+"/"+gameData.trashSystem.container.trashCapacity;
	}
	
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnToolButtonClick(int obj)
	{
		UIRoot.instance.uiGame.ShowTrashSystemWindow();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnClearButtonClick(int obj)
	{
		if(player != null)
		{
			// The count is logged before anything is removed.
			Debug.Log("trashSystem delete all " + trashSystem.container.GetTrashCount() + " items");
			DeleteAllTrash();
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DeleteAllTrash()
	{
		GameData data = GameMain.data;
		// Removes every index from 1 up to, but not including, trashCursor. Index 0 is not
		// visited.
		for (int i = 1; i < data.trashSystem.container.trashCursor; i++){
            data.trashSystem.container.RemoveTrashAt(i);
        }
	}
}
