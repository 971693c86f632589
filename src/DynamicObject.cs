// The render masks the sphere editor and the game view draw the sphere's layers with, kept where every view reads them.
public class DynamicObject
{
	public static DynamicObject.CachedInt currentSphereEditorMaskS = new DynamicObject.CachedInt();
	public static DynamicObject.CachedInt currentSphereEditorMaskL = new DynamicObject.CachedInt();
	public static DynamicObject.CachedInt currentSphereGameMaskS = new DynamicObject.CachedInt();
	public static DynamicObject.CachedInt currentSphereGameMaskL = new DynamicObject.CachedInt();

	public class CachedInt
	{
		public int cachedValue;
	}
}
