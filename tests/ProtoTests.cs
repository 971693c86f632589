// Jobs of the proto sets (signals, veins), the blueprint book header and grat boxes, runtime meshes and the editor history.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class ProtoTests
{
	[Fact]
	public void SignalSetLoadsFromDataAndFallsBackToTheFirstIcon()
	{
		SignalProtoSet set = ScriptableObject.CreateInstance<SignalProtoSet>();
		// Two signals with IDs 0 and 1 are loaded, and OnAfterDeserialize is called by the test
		// itself before any Select or IconSprite lookup.
		JsonUtility.FromJsonOverwrite("{\"dataArray\":[{\"ID\":0,\"Name\":\"Blank\",\"IconPath\":\"Icons/Signal/blank\",\"Desc\":\"Nothing\"},{\"ID\":1,\"Name\":\"Alarm\",\"IconPath\":\"Icons/Signal/alarm\",\"Desc\":\"Alarm signal\"}]}", set);
		set.OnAfterDeserialize();
		SignalProto alarm = set.Select(1);
		// The description is compared with Localization.Translate of the Desc text, so the check
		// holds whatever language is active.
		alarm.RefreshTranslation();
		Assert.Equal(Localization.Translate("Alarm signal"), alarm.description);
		// The sprite takes the last segment of the IconPath, "Icons/Signal/alarm" giving "alarm".
		Assert.Equal("alarm", set.IconSprite(1).name);
		// ID 4000 has no entry, so it gets the very sprite of ID 0, the first icon.
		Assert.Same(set.IconSprite(0), set.IconSprite(4000));
		// A signal ID is built from the type and index: recipe 5 becomes 2005.
		Assert.Equal(2005, SignalProtoSet.SignalId(ESignalType.Recipe, 5));
	}

	[Fact]
	public void VeinSetMapsMinedItemsToVeinTypes()
	{
		VeinProtoSet set = ScriptableObject.CreateInstance<VeinProtoSet>();
		// The four veins are given out of ID order; Stone mines item 0 and Sand mines item 1099.
		JsonUtility.FromJsonOverwrite("{\"dataArray\":[{\"ID\":1,\"Name\":\"Iron\",\"MiningItem\":1001},{\"ID\":6,\"Name\":\"Stone\",\"MiningItem\":0},{\"ID\":7,\"Name\":\"Sand\",\"MiningItem\":1099},{\"ID\":2,\"Name\":\"Copper\",\"MiningItem\":1002}]}", set);
		set.OnAfterDeserialize();
		Assert.Equal(EVeinType.Iron, set.GetVeinTypeByItemId(1001));
		Assert.Equal(EVeinType.Copper, set.GetVeinTypeByItemId(1002));
		// Sand's item 1099 still maps to None, and item 0 (Stone's) does too.
		Assert.Equal(EVeinType.None, set.GetVeinTypeByItemId(1099));
		Assert.Equal(EVeinType.None, set.GetVeinTypeByItemId(0));
	}

	[Fact]
	public void BlueprintBookHeaderRoundTripsThroughTheConfigFolder()
	{
		BlueprintBookHeader header = new BlueprintBookHeader();
		header.layout = EIconLayout.TwoIcon53;
		header.icon0 = 1101;
		header.icon1 = 2003;
		header.desc = "Smelters, row of 8, with belts";
		header.SaveToConfig("header-roundtrip");
		BlueprintBookHeader loaded = new BlueprintBookHeader();
		// SaveToConfig takes the bare name, but LoadFromConfig needs the file name with the header
		// extension from the game config appended.
		loaded.LoadFromConfig("header-roundtrip" + GameConfig.gameConfig.uilayoutBPBookHeaderExtension);
		// Equal header strings show that layout, icons and desc all came back from the file.
		Assert.Equal(header.headerStr, loaded.headerStr);
		Assert.Equal(EIconLayout.TwoIcon53, loaded.layout);
		Assert.Equal(2003, loaded.icon1);
		Assert.Equal("Smelters, row of 8, with belts", loaded.desc);
		// Setting headerStr to null resets the parsed fields: layout becomes Empty and icon0
		// becomes 0.
		loaded.headerStr = null;
		Assert.Equal(EIconLayout.Empty, loaded.layout);
		Assert.Equal(0, loaded.icon0);
	}

	[Fact]
	public void GratBoxesHoldTheGridCellsAroundASnappedPoint()
	{
		Vector3 p = BlueprintUtils.GetDir(0.5f, 0.05f);
		BPGratBox box = BPGratBox.zero;
		// The box starts at zero and is set to the smallest grid box that holds p.
		BlueprintUtils.GetMinimumGratBox(p, ref box);
		float lng = BlueprintUtils.GetSnappedLongitudeRad(p);
		float lat = BlueprintUtils.GetSnappedLatitudeRad(p);
		Assert.True(box.InGratBox(lng, lat));
		float lngGrid = BlueprintUtils.GetLongitudeRadPerGrid(lat);
		float latGrid = BlueprintUtils.GetLatitudeRadPerGrid();
		// Half a grid step east of the snapped longitude already lies outside the smallest box.
		Assert.False(box.InGratBox(lng + 0.5f * lngGrid, lat));
		// Extending by one grid step each way takes in points 0.9 steps off but not 1.5 steps off.
		BPGratBox wide = BlueprintUtils.GetExtendedGratBox(box, 1f, 1f);
		Assert.True(wide.InGratBox(BlueprintUtils.GetDir(lng + 0.9f * lngGrid, lat - 0.9f * latGrid)));
		Assert.False(wide.InGratBox(lng + 1.5f * lngGrid, lat));
		// The one-argument InGratBox checks latitude alone; 1.5 steps north is outside.
		Assert.False(wide.InGratBox(lat + 1.5f * latGrid));
		// Casting the box to Vector4 and back gives an equal box.
		Assert.True(wide == (BPGratBox)(Vector4)wide);
	}

	[Fact]
	public void RuntimeMeshFreesItsMeshAndMaterials()
	{
		Boot.Start(new string[0]);
		GameObject go = new GameObject("Armor");
		RuntimeMesh rm = new RuntimeMesh();
		rm.Init(go, null);
		Mesh mesh = rm.mesh;
		Material first = rm.material;
		Assert.Equal("Armor Mesh", mesh.name);
		Assert.Same(mesh, go.GetComponent<MeshFilter>().mesh);
		// Even a null material adds a second slot to the renderer's shared materials.
		rm.AddMaterial(null);
		Assert.Equal(2, rm.renderer.sharedMaterials.Length);
		rm.Free();
		// Unity destroys objects at the end of the frame, so a frame must run before the destroyed
		// mesh and material compare equal to null.
		StandInHost.RunFrame();
		Assert.True(mesh == null);
		Assert.True(first == null);
		Assert.Null(rm.mesh);
	}

	/// <summary>
	/// Undo writes "-id" and Redo writes "+id" to a shared log, so the test can read the order in
	/// which the history replays its modifies.
	/// </summary>
	private class LogModify : EditorModify
	{
		public List<string> log;

		public string id;

		public override void Undo()
		{
			this.log.Add("-" + this.id);
		}

		public override void Redo()
		{
			this.log.Add("+" + this.id);
		}
	}

	[Fact]
	public void EditorHistoryMovesMinorActionsWithTheImportantOneBeforeThem()
	{
		List<string> log = new List<string>();
		EditorHistory history = new EditorHistory();
		history.Init(16);
		foreach (string id in new[] { "I1", "m1", "I2" })
		{
			EditorAction action = new EditorAction();
			// IDs starting with 'I' mark important actions; "m1" is minor.
			action.important = id[0] == 'I';
			action.AddModify(new LogModify { log = log, id = id });
			action.Do();
			history.AddAction(action);
		}
		Assert.Equal(new[] { "+I1", "+m1", "+I2" }, log);
		log.Clear();
		Assert.True(history.Undo());
		Assert.Equal(new[] { "-I2" }, log);
		// The second undo takes back the minor m1 and then the important I1 before it, as one
		// step.
		Assert.True(history.Undo());
		Assert.Equal(new[] { "-I2", "-m1", "-I1" }, log);
		log.Clear();
		// Redo replays I1 together with the minor m1 after it, leaving I2 as the only redo.
		Assert.True(history.Redo());
		Assert.Equal(new[] { "+I1", "+m1" }, log);
		// The undo stack holds the two actions I1 and m1, and the redo stack holds I2.
		Assert.Equal(2, history.undoCount);
		Assert.Equal(1, history.redoCount);
		Assert.True(history.isDirty);
	}
}
