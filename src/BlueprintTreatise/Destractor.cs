namespace BlueprintTreatise
{
	// What a chart's tracker does with its target.
	public enum Destractor
	{
		None,
		Move
	}
}
