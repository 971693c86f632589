// The game's renderers: the instancing manager and the main camera made with a new game; the manager holds one
// instance per building of the local factory each frame; both are freed with the game. The planet globe, its
// minimap and the globe map show the local planet and star.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class RendererTests
{
	private static int InstanceCount(GPUInstancingManager manager)
	{
		int n = 0;
		foreach (ObjectRenderer renderer in manager.objectRenderers)
		{
			n += (renderer != null) ? renderer.instLength : 0;
		}
		return n;
	}

	[Fact]
	public void TheInstancingManagerHoldsOneInstancePerBuildingOfTheLocalFactoryAndIsFreedWithTheGame()
	{
		Boot.Start(new string[] { "42", "16" });
		StandInHost.RunFrames(2);
		GPUInstancingManager manager = GameMain.data.gpuiManager;
		MainCamera mainCamera = GameMain.mainCamera;
		Assert.NotNull(mainCamera._camera);
		// The atmosphere blur on it made its texture and renderer, and turned the renderer off once the camera stood still.
		PlanetAtmoBlur blur = mainCamera.GetComponent<PlanetAtmoBlur>();
		Assert.NotNull(blur.planetAtmoBlurRTex);
		Assert.False(blur.blurRenderer.enabled);
		PlanetFactory factory = GameMain.localPlanet.factory;
		Assert.Equal(0, InstanceCount(manager));

		Vector3 pos = GameMain.localPlanet.data.vertices[1000] * GameMain.localPlanet.radius;
		int tower = factory.AddEntityData(new EntityData { protoId = 2201, pos = pos, rot = Quaternion.identity });
		int assembler = factory.AddEntityData(new EntityData { protoId = 2303, pos = -pos, rot = Quaternion.identity });
		StandInHost.RunFrame();
		Assert.Equal(2, InstanceCount(manager));
		ObjectRenderer renderer = manager.objectRenderers[LDB.items.Select(2303).ModelIndex];
		Assert.Equal((uint)assembler, renderer.instPool[0].objId);
		Assert.Equal(-pos.x, renderer.instPool[0].posx);

		factory.RemoveEntityData(tower);
		// A building of another planet's factory is not drawn on the local planet.
		PlanetData other = System.Array.Find(GameMain.localStar.planets, p => p != GameMain.localPlanet && p.type != EPlanetType.Gas);
		GameMain.data.GetOrCreateFactory(other).AddEntityData(new EntityData { protoId = 2201, pos = pos, rot = Quaternion.identity });
		StandInHost.RunFrame();
		Assert.Equal(1, InstanceCount(manager));
		Assert.Equal(0, StandInHost.ExceptionCount);

		GameMain.End();
		Assert.Null(manager.objectRenderers);
		StandInHost.RunFrame();
		Assert.True(mainCamera == null);
		Assert.True(blur.blurRenderer == null);
	}

	[Fact]
	public void ThePlanetGlobeShowsTheLocalPlanetTheMinimapItsStarsPlanetsAndTheGlobeButtonOpensTheGlobeMap()
	{
		Boot.Start(new string[] { "42", "16" });
		StandInHost.RunFrames(3);
		UIGame game = UIRoot.instance.uiGame;
		Assert.True(game.planetGlobe.active);
		Assert.Equal(GameMain.localPlanet.displayName, game.planetGlobe.nameInput.text);
		UIMinimap3DControl minimap = game.planetGlobe.minimapControl;
		Assert.Same(GameMain.localStar, minimap.showingStar);
		int orbits = 0;
		foreach (PlanetData planet in GameMain.localStar.planets)
		{
			orbits += (planet.type != EPlanetType.Gas && planet.orbitAroundPlanet == null) ? 1 : 0;
		}
		Assert.Equal(orbits, System.Array.FindAll(minimap.planetOrbits, o => o.gameObject.activeSelf).Length);

		UIDriver.Click(game.planetGlobe.buttonGlobe.gameObject);
		StandInHost.RunFrame();
		Assert.True(game.globemap.active);
		Assert.Same(GameMain.localPlanet, game.globemap.focusPlanet.planet);
		Assert.Equal(GameMain.localPlanet.realRadius, game.globemap.bodyRadius);
		UIDriver.Click(game.planetGlobe.buttonGlobe.gameObject);
		Assert.False(game.globemap.active);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}
}
