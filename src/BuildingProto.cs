using System;

// A building's record as the proto check rebuilds it: its model and the energy it takes working and idle.
[Serializable]
public class BuildingProto : Proto
{
	public int ModelIndex;

	public long workEnergyPerTick;

	public long idleEnergyPerTick;

	// Puts the building in the table of the building models, under a model index of its own when it has none.
	public void RegisterModels()
	{
		if (this.ModelIndex <= 0)
		{
			this.ModelIndex = LDB._buildModels.protoCount + 1;
		}
		LDB._buildModels.dictionary[this.ModelIndex] = this;
		LDB._buildModels.protoCount = LDB._buildModels.dictionary.Count;
	}
}
