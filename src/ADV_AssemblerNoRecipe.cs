using System.Runtime.CompilerServices;

public class ADV_AssemblerNoRecipe : AdvisorDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnGameTick(long time)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ADV_AssemblerNoRecipe()
	{
	}
}
