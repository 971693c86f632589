using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The control panel's dispenser inspector: the dispenser it shows (its master) and the list of its routes in a
/// scroll view.
/// </summary>
public class UIControlPanelDispenserInspectorPanel : UIControlPanelInspector
{
	// The banner of the route list: "{0}" is the count of routes.
	public static string[] routesFoundFormat = new string[] { "找到{0}条路线", "{0} routes found" };

	public static string[] noRouteFound = new string[] { "未找到路线", "No route found" };

	[SerializeField]
	public UIControlPanelWindow masterWindow;

	[SerializeField]
	public ScrollRect scrollView;

	[SerializeField]
	public UIControlPanelDispenserRouteViewPanel routeViewPanel;

	// Draws the routes of the dispenser (none while null).
	public DispenserRouteRenderer renderDispenser;

	public PlanetData planet;

	public PlanetFactory factory;

	public DispenserComponent dispenser;

	public override void _OnOpen()
	{
		this.routeViewPanel.masterWindow = this.masterWindow;
		this.routeViewPanel._Open();
	}

	public override void _OnClose()
	{
		this.routeViewPanel._Close();
		this.planet = null;
		this.factory = null;
		this.dispenser = null;
	}

	// The planet picked is the one the inspector looks at.
	public void OnPlanetClick(PlanetData _planet)
	{
		this.planet = _planet;
		this.factory = _planet.factory;
	}

	// The inspector shows the dispenser of the planet, and lists its routes.
	public void SetDispenserMaster(PlanetData _planet, int dispenserId)
	{
		this.OnPlanetClick(_planet);
		this.dispenser = this.factory.transport.dispenserPool[dispenserId];
		this.routeViewPanel.SetData(this.dispenser, this.factory);
	}
}
