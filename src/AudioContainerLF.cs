public class AudioContainerLF
{
	public int poolCapacity;

	public int cursor;

	public AudioDataLF[] audioPool;

	public int[] recycleIds;

	public int recycleBegin;

	public int recycleEnd;
}
