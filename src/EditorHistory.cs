/*
 * Keeps an editor's undo and redo stacks of EditorAction entries, each a list of EditorModify
 * steps. AddAction pushes onto m_Undos, clears m_Redos and drops the oldest entry beyond m_MaxLen.
 * Undo and Redo move up to 32 actions per call between the lists, stopping at a chain boundary,
 * and record the last one moved as the cursor. Init must run first: Undo and Redo return false
 * until then, and other members assume the lists exist. isDirty is raised whenever an important
 * action is added, dropped, undone or redone.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class EditorAction
{
	public List<EditorModify> m_Mods;

	public string m_Name;

	public bool m_Important;

	public bool isEmpty
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.m_Mods == null || this.m_Mods.Count == 0;
		}
	}

	public string Name
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.m_Name;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.m_Name = value;
		}
	}

	public bool important
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.m_Important;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.m_Important = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddModify(EditorModify mod)
	{
		// The list is created on first use, so an action that never received a mod keeps m_Mods
		// null; isEmpty and the loops treat that as empty.
		if (this.m_Mods == null)
		{
			this.m_Mods = new List<EditorModify>();
		}
		this.m_Mods.Add(mod);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Undo()
	{
		if (this.m_Mods == null)
		{
			return;
		}
		// Steps are reverted last-first, the reverse of the forward order used by Redo and Do.
		for (int i = this.m_Mods.Count - 1; i >= 0; i--)
		{
			this.m_Mods[i].Undo();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Redo()
	{
		if (this.m_Mods == null)
		{
			return;
		}
		for (int i = 0; i < this.m_Mods.Count; i++)
		{
			this.m_Mods[i].Redo();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Do()
	{
		if (this.m_Mods == null)
		{
			return;
		}
		for (int i = 0; i < this.m_Mods.Count; i++)
		{
			this.m_Mods[i].Do();
		}
	}
}

public partial class EditorHistory
{
	/// <summary>
	/// Cursor last reported through onNavigation; it is compared with m_CacheCursor to decide
	/// whether to notify.
	/// </summary>
	private EditorAction m_NotifiedCursor;

	private bool m_IsDirty;

	private System.Action m_OnNavigation;

	private EditorAction m_LastNavigatedAction;

	public const int MAX_HISTORY_LENGTH = 65535;

	public bool _initialized;

	public List<EditorAction> m_Undos;

	public List<EditorAction> m_Redos;

	/// <summary>
	/// Last action moved by Undo or Redo; reset to null by AddAction, ClearAction, Init and Free.
	/// </summary>
	public EditorAction m_CacheCursor;

	public List<EditorAction> m_RedoCaches;

	/// <summary>
	/// Its absolute value caps m_Undos, and 0 disables the cap.
	/// </summary>
	public int m_MaxLen;

	public int undoCount
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.m_Undos.Count;
		}
	}

	public int redoCount
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.m_Redos.Count;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EditorAction GetUndoAction(int index)
	{
		if (index < 0 || index >= this.m_Undos.Count)
		{
			return null;
		}
		return this.m_Undos[index];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EditorAction GetRedoAction(int index)
	{
		if (index < 0 || index >= this.m_Redos.Count)
		{
			return null;
		}
		return this.m_Redos[index];
	}

	public EditorAction curDoAction
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (this.m_Undos.Count == 0)
			{
				return null;
			}
			return this.m_Undos[this.m_Undos.Count - 1];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			// With an empty undo stack the value is pushed instead of replacing the top.
			if (this.m_Undos.Count == 0)
			{
				this.m_Undos.Add(value);
				return;
			}
			this.m_Undos[this.m_Undos.Count - 1] = value;
		}
	}

	public bool isDirty
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.m_IsDirty;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.m_IsDirty = value;
		}
	}

	public event System.Action onNavigation
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			this.m_OnNavigation = (System.Action)Delegate.Combine(this.m_OnNavigation, value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			this.m_OnNavigation = (System.Action)Delegate.Remove(this.m_OnNavigation, value);
		}
	}

	/// <summary>
	/// An action is chained when it is not important: a minor step (a selection, a view change)
	/// rides along with the important action recorded before it, so Undo and Redo move them
	/// together.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsChainedAction(EditorAction action)
	{
		return action != null && !action.important;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(int length = 65535)
	{
		this.m_Undos = new List<EditorAction>(length + 2);
		this.m_Redos = new List<EditorAction>(length + 8);
		this.m_CacheCursor = null;
		this.m_RedoCaches = null;
		this.m_MaxLen = length;
		this._initialized = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		this.m_Undos = null;
		this.m_Redos = null;
		this.m_CacheCursor = null;
		this.m_RedoCaches = null;
		this._initialized = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearAction()
	{
		this.m_Undos.Clear();
		this.m_Redos.Clear();
		this.m_CacheCursor = null;
		this.m_RedoCaches = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddAction(EditorAction action)
	{
		this.m_Undos.Add(action);
		this.m_Redos.Clear();
		this.m_CacheCursor = null;
		this.m_RedoCaches = null;
		if (action.important)
		{
			this.m_IsDirty = true;
		}
		// With m_MaxLen 3 and three actions held, adding a fourth drops m_Undos[0]; losing an
		// important action this way also marks the history dirty.
		if (Math.Abs(this.m_MaxLen) > 0 && this.m_Undos.Count > Math.Abs(this.m_MaxLen))
		{
			EditorAction editorAction = this.m_Undos[0];
			this.m_Undos.RemoveAt(0);
			if (editorAction != null && editorAction.important)
			{
				this.m_IsDirty = true;
			}
		}
	}

	public EditorAction lastNavigatedAction
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.m_LastNavigatedAction;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.m_LastNavigatedAction = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool Undo()
	{
		if (!this._initialized)
		{
			return false;
		}
		if (this.m_Undos.Count <= 0)
		{
			return false;
		}
		// Navigation is reported before moving, and only when the cursor left by the previous step
		// differs from the one last reported, so nothing fires while both are null.
		if (this.m_CacheCursor != this.m_NotifiedCursor)
		{
			this.m_NotifiedCursor = this.m_CacheCursor;
			this.m_OnNavigation?.Invoke();
		}
		EditorAction editorAction = null;
		for (int i = 0; i < 32; i++)
		{
			editorAction = this.m_Undos[this.m_Undos.Count - 1];
			this.m_Undos.RemoveAt(this.m_Undos.Count - 1);
			this.m_Redos.Add(editorAction);
			editorAction.Undo();
			if (this.m_Undos.Count <= 0)
			{
				break;
			}
			// Outside auto-test mode, stops when the action just undone is not chained but the
			// next one on the stack is; Redo below checks the mirror condition.
			if (i < 31 && !UIAutoTestManager.autoTestMode && this.m_Undos.Count > 0 && editorAction != null && !this.IsChainedAction(editorAction) && this.IsChainedAction(this.m_Undos[this.m_Undos.Count - 1]))
			{
				break;
			}
		}
		if (editorAction != null && editorAction.important)
		{
			this.m_IsDirty = true;
		}
		// The cursor becomes the last action moved, the one at the boundary where the call
		// stopped.
		this.m_CacheCursor = editorAction;
		this.m_RedoCaches = null;
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool Redo()
	{
		if (!this._initialized)
		{
			return false;
		}
		if (this.m_Redos.Count <= 0)
		{
			return false;
		}
		if (this.m_CacheCursor != this.m_NotifiedCursor)
		{
			this.m_NotifiedCursor = this.m_CacheCursor;
			this.m_OnNavigation?.Invoke();
		}
		EditorAction editorAction = null;
		for (int i = 0; i < 32; i++)
		{
			editorAction = this.m_Redos[this.m_Redos.Count - 1];
			this.m_Redos.RemoveAt(this.m_Redos.Count - 1);
			this.m_Undos.Add(editorAction);
			editorAction.Redo();
			if (this.m_Redos.Count <= 0)
			{
				break;
			}
			if (i < 31 && !UIAutoTestManager.autoTestMode && this.m_Redos.Count > 0 && this.IsChainedAction(editorAction) && !this.IsChainedAction(this.m_Redos[this.m_Redos.Count - 1]))
			{
				break;
			}
		}
		if (editorAction != null && editorAction.important)
		{
			this.m_IsDirty = true;
		}
		this.m_CacheCursor = editorAction;
		this.m_RedoCaches = null;
		return true;
	}

	/// <summary>
	/// Single-step redo with no chain grouping, no navigation notice, no _initialized check and no
	/// cursor update.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void _redo()
	{
		if (this.m_Redos.Count > 0)
		{
			EditorAction editorAction = this.m_Redos[this.m_Redos.Count - 1];
			this.m_Redos.RemoveAt(this.m_Redos.Count - 1);
			this.m_Undos.Add(editorAction);
			editorAction.Redo();
			if (editorAction != null && editorAction.important)
			{
				this.m_IsDirty = true;
			}
		}
	}
}
