public class Mutex
{
	public int mutex;
}
