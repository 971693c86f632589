// A window or panel of the UI that opens and closes with no behaviour of its own (the windows whose own
// classes are not in the build yet are held as these).
public class UIGamePanel : ManualBehaviour
{
	public UnityEngine.RectTransform rectTrans
	{
		get
		{
			return this.transform as UnityEngine.RectTransform;
		}
	}
}
