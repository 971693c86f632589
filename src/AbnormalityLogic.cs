using System.Collections.Generic;

// The abnormality checks of a running game: made with the game's logics, each watches for its states and
// records what it finds in the game's abnormality data; ticked with the game and freed at its end.
public class AbnormalityLogic
{
	public GameData gameData;

	public List<AbnormalityDeterminator> determinators = new List<AbnormalityDeterminator>();

	public bool begun;

	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		if (_gameData.abnormalData == null)
		{
			_gameData.abnormalData = new ABN.GameAbnormalityData_0925();
			_gameData.abnormalData.Init(_gameData);
		}
	}

	// The checks read the running game (GameMain.data), so they start with its first tick. The star values check
	// is not among them: its tick writes its own mass, radius, brightness and luminosity into every star.
	public void Begin()
	{
		this.begun = true;
		this.Add(new ABN_PreTechUnlocked());
		this.Add(new ABN_UpgradeTechValue());
		this.Add(new ABN_RecipeUnlockCondition());
		this.Add(new ABN_ProtoData { protoType = (int)EProto.Building });
		this.Add(new ABN_ProtoData { protoType = (int)EProto.Recipe });
		this.Add(new ABN_ProtoData { protoType = (int)EProto.Item });
	}

	public void Add(AbnormalityDeterminator determinator)
	{
		determinator.Init(this.gameData, this.determinators.Count + 1, new long[0]);
		this.determinators.Add(determinator);
	}

	public void Free()
	{
		for (int i = 0; i < this.determinators.Count; i++)
		{
			this.determinators[i].Free();
		}
		this.determinators.Clear();
		this.gameData = null;
	}

	public void GameTick(long time)
	{
		if (!this.begun)
		{
			this.Begin();
		}
		for (int i = 0; i < this.determinators.Count; i++)
		{
			if (this.determinators[i].inited)
			{
				this.determinators[i].GameTick(time);
			}
		}
	}
}
