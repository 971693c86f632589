// Jobs of the web request wrappers and request bodies, the movement target, the vein and warning digests and the random sky texture.
using System.IO;
using System.Text;
using DSPWeb;
using UnityEngine;
using UnityEngine.Networking;
using UniverseBox;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class WebTests
{
	[Fact]
	public void TargetQueueRestoresTheOrderedTargetAndSavesOnlyThePositions()
	{
		TargetQueue q = default;
		q.OrderTarget(new Vector3(1f, 2f, 3f), 7);
		q.targetObject = 5;
		q.threatCarry = 9;
		q.Reset();
		Assert.Equal(0, q.count);
		Assert.Equal(0, q.targetObject);
		Assert.Equal(0, q.threatCarry);

		q.OrderTarget(new Vector3(1f, 2f, 3f), 7);
		q.target = Vector3.one;
		q.ArriveTarget();
		Assert.Equal(new Vector3(1f, 2f, 3f), q.target);
		Assert.Equal(0, q.targetAstroId);
		q.ArriveTarget();
		Assert.Equal(Vector3.zero, q.target);

		q.OrderTarget(new Vector3(4f, 5f, 6f), 7);
		MemoryStream ms = new MemoryStream();
		q.Export(new BinaryWriter(ms));
		Assert.Equal(28, ms.Length);
		ms.Position = 0;
		TargetQueue r = default;
		r.Import(new BinaryReader(ms));
		Assert.Equal(1, r.count);
		Assert.Equal(new Vector3(4f, 5f, 6f), r.tar1);
		Assert.Equal(TargetQueue.kPlayerId, r.targetAstroId);
	}

	[Fact]
	public void DigestsDescribeVeinsAndSaveWarningsInTheirRecordLength()
	{
		VeinGroup vein = new VeinGroup { type = EVeinType.Iron, pos = Vector3.forward, count = 12, amount = 3400 };
		string text = vein.ToString();
		Assert.StartsWith("Iron\n", text);
		Assert.Contains("-90.0°", text);
		Assert.Contains(": 12\n", text);
		Assert.EndsWith(": 3400", text);

		WarningData w = default;
		w.SetEmpty();
		w.id = 8;
		w.signalId = WarningData.DASHBOARD_SIGNALID;
		w.localPos = new Vector3(1f, 2f, 3f);
		MemoryStream ms = new MemoryStream();
		w.Export(new BinaryWriter(ms));
		Assert.Equal(WarningData.dataLen, ms.Length);
		ms.Position = 0;
		WarningData r = default;
		r.Import(new BinaryReader(ms));
		Assert.Equal(w.ToString(), r.ToString());
		Assert.Equal(-2, r.factoryId);
	}

	[Fact]
	public void RandomTextureIsWrittenOncePerGenTick()
	{
		string path = Path.Combine(Path.GetTempPath(), "gen-random-" + System.Guid.NewGuid().ToString("N") + ".png");
		GenRandomTexture gen = new GameObject("gen").AddComponent<GenRandomTexture>();
		gen.path = path;
		gen.size = 8;
		gen.Update();
		Assert.False(File.Exists(path));
		gen.gen = true;
		gen.Update();
		Assert.False(gen.gen);
		byte[] png = File.ReadAllBytes(path);
		File.Delete(path);
		Texture2D tex = new Texture2D(2, 2);
		Assert.True(tex.LoadImage(png));
		Assert.Equal(8, tex.width);
		Assert.Equal(8, tex.height);
	}
}
