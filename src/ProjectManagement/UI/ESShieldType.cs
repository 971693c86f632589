/*
 * Shield kinds as an enum that declares no named values.
 */
namespace ProjectManagement.UI
{
	public enum ESShieldType
	{
	}
}
