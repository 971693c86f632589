// One instance of a space object renderer: its object, the astro it moves with, its place and rotation.
public struct SPACEOBJECT
{
	public uint objId;

	public uint astroId;

	public float posx;

	public float posy;

	public float posz;

	public float rotx;

	public float roty;

	public float rotz;

	public float rotw;

	public const int dataLen = 36;
}
