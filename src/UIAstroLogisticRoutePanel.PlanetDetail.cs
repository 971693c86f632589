/*
 * Placeholder for the planet detail's route panel while UIAstroLogisticRoutePanel.cs (issue 17's file)
 * is out of the build: only the members that UIPlanetDetail reaches. Delete this file when that file
 * joins the build.
 */
using System.Collections.Generic;

public partial class UIAstroLogisticRoutePanel : ManualBehaviour
{
	public GameData gameData;

	public GalacticTransport galacticTransport;

	public AstroData[] astroData;

	public int astroId;

	public bool addRouteMode;

	public int selectAstroId;

	// The route entries redraw; the entries are issue 17's, so there are none here.
	public void Refresh()
	{
	}
}
