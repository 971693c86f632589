namespace ProjectManagement.UI
{
	public static class GenericDigitalSegment
	{
		/// <summary>
		/// The digit type a new chart shows its figures in.
		/// </summary>
		public static int defaultDigitType;

		public static int GetDefaultDigitType()
		{
			return GenericDigitalSegment.defaultDigitType;
		}
	}
}
