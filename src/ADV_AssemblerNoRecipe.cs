using System.Runtime.CompilerServices;

public class ADV_AssemblerNoRecipe : AdvisorDeterminator
{
	// Once a second: an assembler of the game's factories that has no recipe brings up the tip.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnGameTick(long time)
	{
		if (time % 60L != 0L || base.enabled)
		{
			return;
		}
		GameData gameData = this.advisorLogic.gameData;
		for (int i = 0; i < gameData.factoryCount; i++)
		{
			FactorySystem factorySystem = gameData.factories[i].factorySystem;
			for (int j = 1; j < factorySystem.assemblerCursor; j++)
			{
				if (factorySystem.assemblerPool[j].id == j && factorySystem.assemblerPool[j].curRecipeId == 0)
				{
					base.enabled = true;
					return;
				}
			}
		}
	}

	// Its tip is the advisor tip set's id 2.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ADV_AssemblerNoRecipe()
	{
		this.id = 2;
	}
}
