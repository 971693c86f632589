// The starmap, the planet and star details, the globe and the milky way of a running game, reached from the game UI.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class StarmapTests
{
	/// <summary>
	/// Path prefix of the planet globe: the rename, detail and starmap tests each add a child name
	/// to it for their "click" or "type" lines.
	/// </summary>
	const string Globe = "UIRunner/uiRoot/uiGame/planetGlobe/";

	/// <summary>
	/// Two frames are run after GameMain.End, as in the other tests of this collection, so the
	/// ended game's destroyed objects are gone before the next test boots.
	/// </summary>
	static void End()
	{
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void StarmapListsTheStarsAndNamesTheStarClicked()
	{
		Boot.Start(new[] { "42", "8", "combat" });
		StandInHost.RunFrames(2);
		Program.Run("key M", TextWriter.Null);
		UIStarmap starmap = UIRoot.instance.uiGame.starmap;
		Assert.True(starmap.active);
		// Run returns the screen dump with one "path/name: text" line per label, so the "\n" in
		// the expected strings matches whole star names and not just a prefix.
		string screen = Run("screen");
		foreach (StarData star in GameMain.galaxy.stars)
		{
			Assert.Contains("/nameText: " + star.displayName + "\n", screen);
		}
		Assert.Equal(GameMain.localStar.planetCount, starmap.planetUIs.Length);
		Assert.Contains("/nameText: " + GameMain.localPlanet.displayName + "\n", screen);
		// In a "combat" game the hive entry's label is the local star's name followed by " hive".
		Assert.Contains("dfHiveUIPrefab(Clone)/nameText: " + GameMain.localStar.displayName + " hive", screen);

		// The asserts rely on the suffix "#4" naming the clone that shows stars[3], the fourth
		// star.
		StarData other = GameMain.galaxy.stars[3];
		Program.Run("click UIRunner/uiRoot/uiGame/starmap/starUIPrefab(Clone)#4", TextWriter.Null);
		Assert.Equal(other.displayName, starmap.cursorViewText.text);
		Assert.Equal(other.planetCount, starmap.planetUIs.Length);
		// cursorFunctionButton1 opens the star detail for the star under the cursor, and Escape
		// closes it again.
		Program.Run("click UIRunner/uiRoot/uiGame/starmap/cursorFunctionButton1", TextWriter.Null);
		Assert.True(UIRoot.instance.uiGame.starDetail.active);
		Assert.Contains("starDetail/nameText: " + other.displayName, Run("screen"));
		Program.Run("key Escape", TextWriter.Null);
		Assert.False(UIRoot.instance.uiGame.starDetail.active);

		// These clicks go straight to the objects: first the chosen star's first planet, then the
		// same function button, which now opens the planet detail; a frame runs before the
		// detail's planet is checked.
		UIDriver.Click(starmap.planetUIs[0].gameObject);
		UIDriver.Click(starmap.cursorFunctionButton1.gameObject);
		StandInHost.RunFrames(1);
		Assert.Same(other.planets[0], UIRoot.instance.uiGame.planetDetailWindow.planet);
		Assert.Contains("planetDetailWindow/typeText: ", Run("screen"));
		// The first Escape closes the planet detail and the second closes the starmap, as the
		// assert shows; the globe's button3 then reopens the starmap.
		Program.Run("key Escape", TextWriter.Null);
		Program.Run("key Escape", TextWriter.Null);
		Assert.False(starmap.active);
		Program.Run("click " + Globe + "button3", TextWriter.Null);
		Assert.True(starmap.active);
		End();
	}

	[Fact]
	public void HiveStructuresAreDrawnWithTheModelsOfTheirProtos()
	{
		Boot.Start(new[] { "42", "8", "combat" });
		StandInHost.RunFrames(2);
		SpaceSector sector = GameMain.data.spaceSector;
		// Model index of enemy proto 8111; the loop counts the enemies that use it.
		int coreModel = LDB.enemies.Select(8111).ModelIndex;
		int cores = 0;
		// Enemy pool slots are read from 1 up to, but not including, enemyCursor. Each slot's
		// modelIndex must equal its proto's ModelIndex.
		for (int i = 1; i < sector.enemyCursor; i++)
		{
			Assert.Equal(LDB.enemies.Select(sector.enemyPool[i].protoId).ModelIndex, sector.enemyPool[i].modelIndex);
			cores += (sector.enemyPool[i].modelIndex == coreModel) ? 1 : 0;
		}
		// There is one enemy with that model per star, and the renderer for that model holds
		// exactly that many instances.
		Assert.Equal(GameMain.galaxy.starCount, cores);
		Assert.Equal(cores, sector.model.gpuiManager.objectRenderers[coreModel].instLength);
		End();
	}

	[Fact]
	public void GlobeNameRenamesTheLocalPlanetAndItsButtonsOpenTheDetails()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		PlanetData planet = GameMain.localPlanet;
		string generated = planet.name;
		// Typing a name renames the local planet. The next line types an empty name, which brings
		// back the generated name kept in planet.name.
		Program.Run("type " + Globe + "nameInput New Haven", TextWriter.Null);
		Assert.Equal("New Haven", planet.displayName);
		Program.Run("type " + Globe + "nameInput", TextWriter.Null);
		Assert.Equal(generated, planet.displayName);
		Assert.Contains(Globe + "positionText3: ", Run("screen"));

		// Globe button1 opens the planet detail for the local planet, its routeBtn shows the route
		// panel, and globe button2 opens the star detail for the local star.
		Program.Run("click " + Globe + "button1", TextWriter.Null);
		UIPlanetDetail detail = UIRoot.instance.uiGame.planetDetailWindow;
		Assert.Same(planet, detail.planet);
		Program.Run("click UIRunner/uiRoot/uiGame/planetDetailWindow/routeBtn", TextWriter.Null);
		Assert.True(detail.uiRoutePanel.gameObject.activeSelf);
		Program.Run("click " + Globe + "button2", TextWriter.Null);
		Assert.Same(GameMain.localStar, UIRoot.instance.uiGame.starDetail.star);
		End();
	}

	[Fact]
	public void ClusterUploadedToTheGalaxyServerComesBackInTheMilkyWaysList()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		// After the second M key the milky way is active and the game UI is not; after five frames
		// the loading splash is closed.
		Program.Run("key M", TextWriter.Null);
		Program.Run("key M", TextWriter.Null);
		Program.Run("frames 5", TextWriter.Null);
		UIMilkyWay milkyWay = UIRoot.instance.uiMilkyWay;
		Assert.True(milkyWay.active);
		Assert.False(UIRoot.instance.uiGame.active);
		Assert.False(UIRoot.instance.milkyWayLoadingSplash.active);
		// With boot arguments 42 and 8, the cluster is listed under the key 42008 followed by the
		// user name. Trimming means an empty user name leaves no trailing space.
		Assert.Contains("clusterNamePrefab(Clone)/nameText: " + ("42008 " + AccountData.me.userName).Trim() + "\n", Run("screen"));
		// Only the first cpCursor entries of clusterPlayers are filled, so the search stops there.
		Assert.Contains(42008L, milkyWay.milkyWayCache.clusterPlayers[..milkyWay.milkyWayCache.cpCursor].Select(p => p.seedKey));
		Program.Run("key Escape", TextWriter.Null);
		Assert.False(milkyWay.active, Run("screen"));
		Assert.True(UIRoot.instance.uiGame.active);
		End();
	}

	[Fact]
	public void ScreenshotToolCapturesAnImageFileAtTheResolutionChosenInItsComboBox()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(30);
		string folder = Path.Combine(DSPGame.gameDataPath, "Screenshots");
		// JPEG files that already exist are counted first, so the test asks for exactly one new
		// file. The count is zero when the folder is missing.
		int before = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.jpeg").Length : 0;
		Program.Run("key F5", TextWriter.Null);
		UIScreenshotTool tool = UIRoot.instance.uiGame.screenshotTool;
		Assert.True(tool.active);
		Assert.Contains("screenshotTool/resolutionText: 1920 × 1080", Run("screen"));
		const string Box = "UIRunner/uiRoot/uiGame/screenshotTool/resolutionComboBox";
		// Clicking the combo box opens its list, and item_1 reads 3840 × 2160. Choosing it sets
		// the resolution text and removes the list from the screen.
		Assert.Contains(Box + "/m_DropDownList/m_DropDownContent/item_1: 3840 × 2160", Run("click " + Box, "screen"));
		string screen = Run("click " + Box + "/m_DropDownList/m_DropDownContent/item_1", "frames 1", "screen");
		Assert.Contains("screenshotTool/resolutionText: 3840 × 2160", screen);
		Assert.DoesNotContain("m_DropDownList", screen);

		Program.Run("click UIRunner/uiRoot/uiGame/screenshotTool/captureButton", TextWriter.Null);
		Program.Run("frames 1", TextWriter.Null);
		string[] files = Directory.GetFiles(folder, "*.jpeg");
		Assert.Equal(before + 1, files.Length);
		// The JPEG's frame header holds its height and width.
		byte[] bytes = File.ReadAllBytes(files.OrderBy(File.GetLastWriteTimeUtc).Last());
		// This finds the first 0xFF 0xC0 baseline marker. The bound length - 9 keeps frame + 8
		// inside the array.
		int frame = Enumerable.Range(0, bytes.Length - 9).First(i => bytes[i] == 0xFF && bytes[i + 1] == 0xC0);
		// After the marker come two length bytes and one precision byte, then height and width as
		// big-endian pairs; for example 2160 is 0x08 << 8 | 0x70.
		Assert.Equal((2160, 3840), (bytes[frame + 5] << 8 | bytes[frame + 6], bytes[frame + 7] << 8 | bytes[frame + 8]));
		Program.Run("key F5", TextWriter.Null);
		Assert.False(tool.active);
		End();
	}

	[Fact]
	public void MilkyWayShowsTheErrorWhenTheGalaxyServerIsDown()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		string address = MilkyWayWebClient.galaxyServerAddress;
		// Port 1 on loopback is an address where no galaxy server answers. The real address is put
		// back after the frames so later tests use it.
		MilkyWayWebClient.galaxyServerAddress = "http://127.0.0.1:1/";
		UIRoot.instance.OnStartMilkyWayLoading();
		StandInHost.RunFrames(3);
		MilkyWayWebClient.galaxyServerAddress = address;
		UIMilkyWay milkyWay = UIRoot.instance.uiMilkyWay;
		// The failed login is counted once, no milky way data arrives, and the splash shows the
		// server error text.
		Assert.Equal(1, milkyWay.webClient.loginErrorCount);
		Assert.Null(milkyWay.milkyWayData);
		Assert.StartsWith("Galaxy server: ", UIRoot.instance.milkyWayLoadingSplash.stateText.text);
		End();
	}
}
