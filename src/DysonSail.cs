/// <summary>
/// Eight four-byte floats, so dataLen is 8 × 4 = 32 bytes.
/// </summary>
public struct DysonSail
{
    public float st;
    public float px;
    public float py;
    public float pz;
    public float vx;
    public float vy;
    public float vz;
    public float gs;
    public const int dataLen = 32;
}
