/*
 * Edits the logic thread-affinity mask with up to 26 bit blocks. On open the panel takes the CPU
 * topology and mask from the running game's history, or defaults when no game runs, and shows
 * twice CoreSum blocks laid out 14 to a row. Each update highlights blocks from the mask, and
 * block clicks flip bits in affinityMask. Closing while a game runs asks the facility assemblers
 * to refresh their required threads.
 */
using UnityEngine;

public partial class UIAffinityMaskBlocksPanel : ManualBehaviour
{
	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public UIAffinityMaskBlock maskBlockPrefab;

	public UIAffinityMaskBlock[] maskBlocks;
	
	public CpuTopology cpuTopology;

	public ThreadAffinityMask affinityMask;

	[SerializeField]
	public UnityEngine.UI.Image periphery;

	[SerializeField]
	public UIAffinityMaskCpuBlock cpuBlock;
	
	public Vector2 pos
	{
		get
		{
			return rectTrans.anchoredPosition;
		}
		set
		{
			rectTrans.anchoredPosition = value;
		}
	}

	public Vector2 size
	{
		get
		{
			return rectTrans.sizeDelta;
		}
		set
		{
			rectTrans.sizeDelta = value;
		}
	}

	public override void _OnCreate()
	{
		this.rectTrans = transform as RectTransform;
		this.maskBlocks = new UIAffinityMaskBlock[26];
		for (int i = 0; i < 26; i++)
		{
			this.maskBlocks[i] = UIAffinityMaskBlock.Instantiate<UIAffinityMaskBlock>(this.maskBlockPrefab, this.rectTrans);
			this.maskBlocks[i].name = "block" + (i + 1).ToString();
			this.maskBlocks[i].transform.localScale = Vector3.one;
		}
		// The static delegate outlives this panel, so _OnDestroy must unsubscribe from it.
		UIAffinityMaskBlock.onButtonClick += this.OnBlockButtonClick;
	}

	public override void _OnDestroy()
	{
		UIAffinityMaskBlock.onButtonClick -= this.OnBlockButtonClick;
		if (this.maskBlocks != null)
		{
			for (int i = 0; i < this.maskBlocks.Length; i++)
			{
				Destroy(this.maskBlocks[i].gameObject);
			}
		}
	}

	public override bool _OnInit()
	{
		for (int i = 0; i < this.maskBlocks.Length; i++)
		{
			this.maskBlocks[i].button.onClick.AddListener(OnBlockButtonClick);
		}
		size = new Vector2(560f, 180f);
		return true;
	}

	public override void _OnFree()
	{
		for (int i = 0; i < this.maskBlocks.Length; i++)
		{
			this.maskBlocks[i].button.onClick.RemoveAllListeners();
		}
	}

	public override void _OnRegEvent()
	{
		GameMain.onGameBegin += OnGameBegin;
	}

	public override void _OnUnregEvent()
	{
		GameMain.onGameBegin -= OnGameBegin;
	}

	public override void _OnOpen()
	{
		bool flag = GameMain.isRunning && GameMain.history != null;
		cpuTopology = (flag ? GameMain.history.cpuTopology : CpuTopology.DEFAULT_ALL);
		affinityMask = (flag ? GameMain.history.logicAffinity : ThreadAffinityMask.MASK_ALL);
		// For example, 8 cores show blocks 0 to 15; 16 cores would need 32, but only 26 exist.
		int num = cpuTopology.CoreSum * 2;
		for (int i = 0; i < 26; i++)
		{
			bool flag2 = i < num;
			maskBlocks[i].gameObject.SetActive(flag2);
			if (flag2)
			{
				maskBlocks[i].SetData(i, false);
			}
		}
		// max_x and max_y carry the layout from one block to the next, so blocks are placed in bit
		// order from zero.
		int max_x = 0;
		int max_y = 0;
		int perRowCount = 14;
		for (int j = 0; j < 26; j++)
		{
			if (j < num)
			{
				maskBlocks[j].SetTrans(perRowCount, ref max_x, ref max_y);
			}
		}
		Refresh();
	}

	public override void _OnClose()
	{
		if (GameMain.isRunning)
		{
			GameMain.data.SetAllFacilityAssemblerRequiredThreadsToUpdate();
		}
	}

	public override void _OnUpdate()
	{
		for (int i = 0; i < 26; i++)
		{
			maskBlocks[i]._Update(affinityMask.Mask);
		}
	}

	public void SetData(CpuTopology _cpuTopology, ThreadAffinityMask _affinityMask)
	{
		cpuTopology = _cpuTopology;
		for (int i = 0; i < 26; i++)
		{
			// Unlike _OnOpen, this counts LogicalCores rather than twice CoreSum.
			bool flag = i < cpuTopology.LogicalCores;
			maskBlocks[i].gameObject.SetActive(flag);
			if (flag)
			{
				maskBlocks[i].SetData(i, false);
			}
		}
		affinityMask = _affinityMask;
	}

	// A block's button toggles its processor in the mask.
	public void OnBlockButtonClick(int bit)
	{
		// C# masks a ulong shift count to its low 6 bits, so bit 64 would flip bit 0 without this
		// guard. For example, mask 1011 with bit 1 becomes 1001.
		if (bit < 0 || bit >= 64)
		{
			return;
		}
		affinityMask.mask ^= 1UL << bit;
		Refresh();
	}

	// A game that begins brings its own CPU layout and logic affinity.
	public void OnGameBegin()
	{
		if (active)
		{
			_OnOpen();
		}
	}

	public void Refresh()
	{
		int num = cpuTopology.CoreSum * 2;
		for (int i = 0; i < 26; i++)
		{
			if (i < num)
			{
				maskBlocks[i].SetData(i, false);
			}
		}
	}
}
