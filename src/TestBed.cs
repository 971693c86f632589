// The test bed of a game: the conditions it is tried under.
public class TestBed
{
	public bool needsDysonPower;

	public bool NeedsDysonPower()
	{
		return this.needsDysonPower;
	}
}
