using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class UIGameSaveEntry : MonoBehaviour
{
	[SerializeField]
	public UILoadGameWindow loadWindow;

	[SerializeField]
	public UISaveGameWindow saveWindow;

	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public Text indexText;

	[SerializeField]
	public Text nameText;

	[SerializeField]
	public Text timeText;

	[SerializeField]
	public UIButton button;

	[SerializeField]
	public Button deleteButton;

	[SerializeField]
	public UIButton sandboxIcon;

	[SerializeField]
	public UIButton combatIcon;

	public int index;

	// The save's name, its place in the shown list, and the row colour it takes.
	public string filename;
	public int displayIndex;
	public bool isOddIndex;

	// What the save's header says: its game, whether it is damaged, and whether its version may meet issues.
	[NonSerialized]
	public GameData gameData;
	public bool isCorrupted;
	public bool meetIssue;

	// How the save's game was created, when its header tells (null otherwise).
	[NonSerialized]
	public UIGameSaveEntry.Creation creation;

	// The lines about the save's creation that the load window shows in its eight property texts.
	public class Creation
	{
		public string[] lines = new string[8];

		public void CopyInformationToUI(UILoadGameWindow window)
		{
			Text[] texts = new Text[]
			{
				window.prop1Text, window.prop2Text, window.prop3Text, window.prop4Text,
				window.prop5Text, window.prop6Text, window.prop7Text, window.prop8Text
			};
			for (int i = 0; i < texts.Length; i++)
			{
				if (texts[i] != null)
				{
					texts[i].text = (i < this.lines.Length && this.lines[i] != null) ? this.lines[i] : "";
				}
			}
		}
	}

	public bool selected
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	public FileInfo fileInfo;

	public string _saveName;

	public float lastClickTime;

	// The row shows the save's name and time from its file and header; a file with no header is corrupted.
	public void SetEntry(int _index, int displayIndex, FileInfo _fileInfo)
	{
		this.index = _index;
		this.displayIndex = displayIndex;
		this.fileInfo = _fileInfo;
		this._saveName = Path.GetFileNameWithoutExtension(_fileInfo.Name);
		GameSaveHeader header;
		GameDesc desc;
		ClusterPropertyData property;
		GameSave.ReadHeaderAndDescAndProperty(this._saveName, false, out header, out desc, out property);
		this.isCorrupted = header == null;
		this.gameData = new GameData();
		this.gameData.gameName = this._saveName;
		this.gameData.tutorialName = string.Empty;
		this.gameData.gameDesc = desc;
		this.gameData.gameTick = (header != null) ? header.gameTick : 0L;
		this.gameData.customGoalKey = (desc != null) ? desc.goalLevel : 0;
		this.indexText.text = (displayIndex + 1).ToString();
		this.nameText.text = this._saveName;
		this.timeText.text = this.fileDate.ToString("yyyy-MM-dd HH:mm");
		this.button.onClick -= this.OnButtonClick;
		this.button.onClick += this.OnButtonClick;
	}

	private void OnButtonClick(int data)
	{
		this.OnClick();
	}

	public void OnDisable()
	{
	}

	public string saveName
	{
		get
		{
			return this._saveName;
		}
	}

	public DateTime fileDate
	{
		get
		{
			return (this.fileInfo != null) ? this.fileInfo.LastWriteTime : default(DateTime);
		}
	}

	// A click selects the save in the load window.
	public void OnClick()
	{
		this.loadWindow.selected = this;
	}

	public void Update()
	{
	}

	public void OnDeleteClick()
	{
	}

	public void DeleteSaveFile()
	{
	}
}
