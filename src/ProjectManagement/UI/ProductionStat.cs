namespace ProjectManagement.UI
{
	public static class ProductionStat
	{
		/// <summary>
		/// How many charts of the applied high-frame, quantum-chemical and crystal-silicon kinds may
		/// exist at once.
		/// </summary>
		public const int MAX_FRAME = 6;

		public const int MAX_CHEMICAL = 6;

		public const int MAX_DEUT = 6;
	}
}
