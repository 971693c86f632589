// The sector model of a running game: made with the game, it holds one instance per enemy of the space sector in
// the renderer of the enemy's model, and a unit killed in the sector leaves wreckage in its wreckage container.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class SectorModelTests
{
	[Fact]
	public void SectorModelHoldsOneInstancePerEnemyOfItsModel()
	{
		Boot.Start(new[] { "42", "16" });
		StandInHost.RunFrames(2);
		SpaceSector sector = GameMain.data.spaceSector;
		sector.AddEnemyData(new EnemyData { protoId = 8113, modelIndex = SectorModel.kEnemyLancerModelIndex, pos = new VectorLF3(100.0, 0.0, 0.0), hp = 100 });
		sector.AddEnemyData(new EnemyData { protoId = 8113, modelIndex = SectorModel.kEnemyLancerModelIndex, pos = new VectorLF3(200.0, 0.0, 0.0), hp = 100 });
		StandInHost.RunFrames(1);
		Assert.Equal(2, sector.model.gpuiManager.objectRenderers[SectorModel.kEnemyLancerModelIndex].instLength);
		Assert.NotNull(sector.audio);

		GameObject modelObject = sector.model.gameObject;
		GameMain.End();
		StandInHost.RunFrames(2);
		Assert.Null(sector.model);
		Assert.True(modelObject == null);
	}

	[Fact]
	public void HiveRendererHoldsOneBuilderPerStructureItsHiveRealized()
	{
		Boot.Start(new[] { "42", "8", "combat" });
		StandInHost.RunFrames(150);
		SpaceSector sector = GameMain.data.spaceSector;
		EnemyDFHiveSystem hive = sector.dfHives[0];
		EnemyDFHiveRenderer renderer = sector.model.hiveRenderers[0];
		Assert.InRange(hive.realizedCount, 2, hive.pbuilders.Length - 1);
		Assert.Equal(hive.realizedCount, renderer.builderCount);
		Assert.Equal((uint)hive.pbuilders[0].protoId, renderer.builderArr[0].protoId);
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
