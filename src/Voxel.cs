/// <summary>
/// A voxel stored as two bytes, a shape and a style.
/// </summary>
public struct Voxel
{
    public byte shape;
    public byte style;
}
