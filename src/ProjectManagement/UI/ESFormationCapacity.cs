namespace ProjectManagement.UI
{
	public static class ESFormationCapacity
	{
		/// <summary>
		/// Unit capacity of each formation slot; filled by whoever loads the formation tables.
		/// </summary>
		public static int[] capacities = new int[0];

		/// <summary>
		/// Shield type offset by enemy intensity and shield kind, indexed intensity * 3 + kind.
		/// </summary>
		public static int[] typeTmp = new int[0];
	}
}
