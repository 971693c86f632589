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

	public void SetEntry(int _index, int displayIndex, FileInfo _fileInfo)
	{
	}

	public void OnDisable()
	{
	}

	public string saveName
	{
		get
		{
			return null;
		}
	}

	public DateTime fileDate
	{
		get
		{
			return default(DateTime);
		}
	}

	public void OnClick()
	{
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
