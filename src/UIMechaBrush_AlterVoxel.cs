/// <summary>
/// A brush whose Close clears its start point before the base close.
/// </summary>
public class UIMechaBrush_AlterVoxel : UIMechaBrush
{
	public bool drawCube = true;
	public IntVector3? startPoint;

	public override void Close()
	{
		this.startPoint = null;
		base.Close();
	}
}
