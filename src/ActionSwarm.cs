// The warning system's activator of a swarm attack: the sector, star and hive it comes from and the state of
// its sword (its attack stage).
public class ActionSwarm
{
	public int sectorId;

	public int starId;

	public EnemyDFHiveSystem hive;

	public ESwordState swordState;

	public void SetToSector(int _sectorId)
	{
		this.sectorId = _sectorId;
	}

	public void SetToStar(int _starId)
	{
		this.starId = _starId;
	}

	public void SetToHive(EnemyDFHiveSystem _hive)
	{
		this.hive = _hive;
	}

	public void SetSwordState(ESwordState state)
	{
		this.swordState = state;
	}
}
