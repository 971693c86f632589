/*
 * The escape menu has two states, closed or opened.
 */
namespace GALRIDOR
{
	public enum EscMenuState
	{
		Closed,
		Opened
	}
}
