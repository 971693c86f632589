/// <summary>
/// One kill entry's data: model id, kill count, favourite mask, details.
/// </summary>
public class UIKillEntryData
{
    public int modelId;

    public long kill;

    public int favoriteMask;

    public long[] detail;
}
