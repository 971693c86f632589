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
