// The tier panel of a graph's point.
public class UIMechaPointTierPanel : ManualBehaviour
{
	public int pointIndex = -1;

	public void OnOpenClick(int index)
	{
		this.pointIndex = index;
		this._Open();
	}
}
