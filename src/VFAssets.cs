// The assets the scenes' effects share.
public static class VFAssets
{
	public static MassiveShockwavesData massiveShockwavesData = new MassiveShockwavesData();
}
