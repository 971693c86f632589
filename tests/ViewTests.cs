// The planet and space views: the planet detail and the vein detail of a planet of the seeded galaxy.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

/// <summary>
/// Tests in the "boot" collection do not run in parallel; each one boots the game, reads the shared
/// GameMain.data and UIRoot.instance, then ends the game.
/// </summary>
[Collection("boot")]
public class ViewTests
{
	/// <summary>
	/// Returns the first non-gas planet that is not the birth planet, taking stars and then planets
	/// in order; First throws if the galaxy has none.
	/// </summary>
	static PlanetData RockyPlanet()
	{
		return GameMain.data.galaxy.stars.SelectMany(s => s.planets)
			.First(p => p.type != EPlanetType.Gas && p.id != GameMain.data.galaxy.birthPlanetId);
	}

	[Fact]
	public void PlanetDetailShowsNameTypeOrbitAndVeinsOfASeededPlanet()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		UIPlanetDetail detail = UIRoot.instance.uiGame.planetDetailWindow;
		PlanetData planet = RockyPlanet();
		detail._Open();
		detail.planet = planet;
		// The text fields are checked only after one more frame has run.
		StandInHost.RunFrames(1);
		Assert.Equal(planet.displayName, detail.nameInput.text);
		Assert.Equal(planet.type.ToString(), detail.typeText.text);
		Assert.Equal(planet.orbitRadius.ToString("0.###") + " AU", detail.orbitRadiusValueText.text);
		Assert.Equal(planet.obliquity.ToString("0.###") + "°", detail.obliquityValueText.text);
		// Takes the veins below veinCursor, skips slot 0 and groups them by type, so each row
		// stands for one type; veins of 100 and 250 give one row reading "350".
		var veins = planet.data.veinPool.Take(planet.data.veinCursor).Skip(1).GroupBy(v => v.type).ToList();
		Assert.True(veins.Count > 0);
		Assert.Equal(veins.Count, detail.entries.Count);
		foreach (UIResAmountEntry entry in detail.entries)
		{
			var kind = veins.Single(g => (int)g.Key == entry.refId);
			Assert.Equal(kind.Key.ToString(), entry.labelText.text);
			// Amounts are cast to long before summing.
			Assert.Equal(kind.Sum(v => (long)v.amount).ToString(), entry.valueText.text);
		}

		// Another planet replaces the rows: the rows of the first go back to the pool.
		PlanetData gas = GameMain.data.galaxy.stars.SelectMany(s => s.planets).FirstOrDefault(p => p.type == EPlanetType.Gas);
		// If the galaxy has no gas planet, this part is skipped.
		if (gas != null)
		{
			detail.planet = gas;
			// The rows are checked right after the assignment, with no frame run in between.
			Assert.Empty(detail.entries);
			Assert.Equal(veins.Count, detail.pool.Count);
			Assert.Equal(gas.displayName, detail.nameInput.text);
		}
		// Ending the game and running two frames lets the next test boot fresh.
		detail._Close();
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void VeinDetailOpensOneTipPerVeinGroupWithItsAmount()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		UIVeinDetail veinDetail = UIRoot.instance.uiGame.veinDetail;
		PlanetData planet = RockyPlanet();
		PlanetModelingManager.ModelingPlanetData(planet);
		veinDetail._Open();
		Assert.True(veinDetail.active);
		veinDetail.inspectPlanet = planet;
		// The expected count is one tip per groupIndex, not one per vein type.
		var groups = planet.data.veinPool.Take(planet.data.veinCursor).Skip(1).GroupBy(v => v.groupIndex).ToList();
		Assert.Equal(groups.Count, veinDetail.allTips.Count);
		UIVeinDetailNode tip = veinDetail.allTips[0];
		var group = groups.Single(g => g.Key == tip.veinGroupIndex);
		Assert.Equal(group.Sum(v => (long)v.amount), tip.amount);
		// Three veins in a group give text that starts with the type followed by " x3".
		Assert.StartsWith(group.First().type + " x" + group.Count(), tip.infoText.text);

		// Inspecting the same planet again opens the same tips, no new ones.
		veinDetail.inspectPlanet = planet;
		Assert.Equal(groups.Count, veinDetail.allTips.Count);
		Assert.All(veinDetail.allTips, t => Assert.True(t.active));
		veinDetail._Close();
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void PlanetDetailNameEditRenamesThePlanetAndAnEmptyNameIsRefused()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		UIPlanetDetail detail = UIRoot.instance.uiGame.planetDetailWindow;
		PlanetData planet = RockyPlanet();
		detail._Open();
		detail.planet = planet;
		string name = planet.name;
		// An empty name restores planet.name in the input and leaves overrideName null.
		detail.OnNameInputEndEdit("");
		Assert.Equal(name, detail.nameInput.text);
		Assert.Null(planet.overrideName);
		detail.OnNameInputEndEdit("Home");
		Assert.Equal("Home", planet.displayName);
		Assert.Equal(detail.entries.Count, planet.data.veinPool.Take(planet.data.veinCursor).Skip(1).Select(v => v.type).Distinct().Count());
		detail._Close();
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
