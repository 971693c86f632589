// The main tabs of the control panel's filter panel.
public static class EUIControlPanelTabIndices
{
	public const int Stations = 0;

	public const int Lab = 1;

	public const int Communication = 2;
}
