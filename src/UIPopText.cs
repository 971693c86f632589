public class UIPopText
{
	// Tells the player that a file could not be read.
	public void OnLoadFileFailed()
	{
		UIRealtimeTip.Popup("读取文件失败".Translate(), true);
	}
}
