public class UIPlanetStorage : UIGamePanel
{
	/// <summary>
	/// The storage entries of the stations of the planet shown.
	/// </summary>
	public UIStationStorage[] nebulaStationUIs = new UIStationStorage[0];
}
