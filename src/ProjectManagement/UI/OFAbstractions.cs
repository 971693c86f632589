namespace ProjectManagement.UI
{
	public static class OFAbstractions
	{
		/// <summary>
		/// The resource folder of the dashboard chart prefabs.
		/// </summary>
		public const string kDashboardPrefabFolder = "UI/Dashboard/";

		/// <summary>
		/// The resource path of the chart prefab for a plan type, named after the chart class of the type
		/// (UIChart and the type's name).
		/// </summary>
		public static string Dashboard_SubUIPrefabPath(int planType)
		{
			return OFAbstractions.kDashboardPrefabFolder + "UIChart" + ((EStatPlanType)planType).ToString();
		}
	}
}
