// The text that tells of a delivery slot's failure state.
public static class EDeliveryFailureStateExtension
{
	public static string GetText(this EDeliveryFailureState state)
	{
		return state.ToString().Translate();
	}
}
