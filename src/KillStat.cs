public class KillStat
{
    public int[] count;
    public int[] cursor;
    public int[] total;
    public int modelIndex;
}
