/// <summary>
/// The search results that the control panel's station rows show: a station's result keeps whether it is shown grey
/// and its level.
/// </summary>
public class HighStats
{
	public struct SearchResult
	{
		public bool isGray;

		public int level;
	}
}
