/// <summary>
/// An object id with its position and rotation; dataLen 32 counts eight four-byte fields.
/// </summary>
public struct GPUOBJECT
{
	public uint objId;

	public float posx;

	public float posy;

	public float posz;

	public float rotx;

	public float roty;

	public float rotz;

	public float rotw;

	public const int dataLen = 32;
}
