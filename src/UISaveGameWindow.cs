using UnityEngine;
using UnityEngine.UI;

// The window that saves the running game under the name typed in it.
public class UISaveGameWindow : ManualBehaviour
{
	[SerializeField]
	public InputField nameInput;

	[SerializeField]
	public UIButton saveButton;

	[SerializeField]
	public UIButton cancelButton;

	public override void _OnCreate()
	{
		this.saveButton.onClick += this.OnSaveClick;
		this.cancelButton.onClick += this.OnCancelClick;
	}

	public override void _OnDestroy()
	{
		this.saveButton.onClick -= this.OnSaveClick;
		this.cancelButton.onClick -= this.OnCancelClick;
	}

	// The name offered is the name of the game last loaded or saved.
	public override void _OnOpen()
	{
		this.nameInput.text = GameConfig.gameName;
	}

	public void OnSaveClick(int data)
	{
		string saveName = this.nameInput.text.Trim();
		if (saveName.Length == 0)
		{
			UIRealtimeTip.Popup("请输入存档名".Translate(), true);
			return;
		}
		if (GameSave.SaveCurrentGame(saveName))
		{
			GameConfig.gameName = saveName;
			GameConfig.Save();
			base._Close();
		}
		else
		{
			UIRealtimeTip.Popup("保存失败".Translate(), true);
		}
	}

	public void OnCancelClick(int data)
	{
		base._Close();
	}
}
