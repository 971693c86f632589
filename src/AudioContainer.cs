/// <summary>
/// State for an AudioData pool: capacity, cursor, and recycled ids with begin and end marks.
/// </summary>
public class AudioContainer
{
	public int poolCapacity;

	public int cursor;

	public AudioData[] audioPool;

	public int[] recycleIds;

	public int recycleBegin;

	public int recycleEnd;
}
