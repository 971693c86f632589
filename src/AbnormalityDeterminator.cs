using ABN;

// The base of the abnormality checks: each registers the abnormalities it watches for in the game's
// abnormality data and records one there when it finds it.
public class AbnormalityDeterminator : DeterminatorBase
{
	public GameAbnormalityData_0925 abnormalityData
	{
		get
		{
			return (this.gameData != null) ? this.gameData.abnormalData : null;
		}
	}

	public void Register(EAbnormality abnormality, string name, string desc)
	{
		AbnormalityRuntimeData runtimeData = new AbnormalityRuntimeData();
		runtimeData.protoId = (int)abnormality;
		runtimeData.name = name;
		runtimeData.desc = desc;
		this.abnormalityData.runtimeDatas[(int)abnormality] = runtimeData;
	}

	public void Unregister(EAbnormality abnormality)
	{
		if (this.abnormalityData != null)
		{
			this.abnormalityData.runtimeDatas[(int)abnormality] = null;
		}
	}

	// Records the abnormality (with what it was found on) and tells the game's listeners.
	public void Error(EAbnormality abnormality, string info = null, StarData star = null, PlanetData planet = null)
	{
		AbnormalityRuntimeData runtimeData = this.abnormalityData.runtimeDatas[(int)abnormality];
		if (runtimeData == null)
		{
			return;
		}
		runtimeData.count++;
		runtimeData.info = info;
		runtimeData.starName = (star != null) ? star.name : null;
		runtimeData.planetName = (planet != null) ? planet.name : null;
		if (this.abnormalityData.onAbnormalityChecked != null)
		{
			this.abnormalityData.onAbnormalityChecked((int)abnormality);
		}
	}
}
