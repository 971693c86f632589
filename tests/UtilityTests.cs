// Jobs of the utility files: the Compressions, CRC63, Version, XMLUtil, StringConversion, IOHelper, the hex
// vectors, ValueCompare and GALRIDOR.Kit, each through the first commit's own code.
using System.IO;
using System.Text;
using System.Xml;
using Compressions;
using GALRIDOR;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class UtilityTests
{
	[Fact]
	public void CompressionsPackAndUnpackWithinTheirPrecision()
	{
		Vector3 dir = new Vector3(0.3f, -0.5f, -0.8f).normalized;
		Assert.True(((Vector3)(Direction32)dir - dir).magnitude < 1e-3f);
		Vector3 euler = (Vector3)(Euler32)new Vector3(90f, -90f, 10f);
		Assert.Equal(new Vector3(90f, 270f, 9.84375f), euler);
		Assert.Equal(0.333f, (float)(Half01)0.333f, 3);
		Vector3 pos = (Vector3)(Position64)new Vector3(1.234f, -200.5f, 4000f);
		Assert.True((pos - new Vector3(1.234f, -200.5f, 4000f)).magnitude <= 0.01f);
		// Slow velocities keep fine steps, fast ones whole units.
		Assert.True(((Vector3)(Velocity48)new Vector3(1f, -2.5f, 0.25f) - new Vector3(1f, -2.5f, 0.25f)).magnitude < 1e-3f);
		Assert.Equal(new Vector3(100f, -20f, 3f), (Vector3)(Velocity48)new Vector3(100.2f, -19.8f, 3.1f));
	}

	[Fact]
	public void Crc63OfKnownBytesIsStableAndPositive()
	{
		byte[] data = Encoding.ASCII.GetBytes("123456789");
		long crc = CRC63.Compute(data);
		Assert.True(crc > 0);
		Assert.Equal(crc, CRC63.Compute(new MemoryStream(data)));
		Assert.NotEqual(crc, CRC63.Compute(data, 8));
	}

	[Fact]
	public void VersionComparesBySignatureAndParsesFullStrings()
	{
		Version v = new Version(1, 2, 3);
		Assert.Equal(67587, v.sig);
		Assert.True(new Version(1, 3, 0) > v);
		Assert.True(new Version(0, 63, 1023) < new Version(1, 0, 0));
		Version parsed = new Version();
		parsed.FromFullString("1.2.3.45");
		Assert.True(parsed == v);
		Assert.Equal("1.2.3.45", parsed.ToFullString());
		parsed.FromFullString("9.9");
		Assert.Equal(1, parsed.Major);
	}

	[Fact]
	public void XmlUtilFormatsAndParsesAttributes()
	{
		Assert.Equal("", XMLUtil.Vector3XMLAttr(Vector3.zero, "pos"));
		string attr = XMLUtil.Vector3XMLAttr(new Vector3(1.234f, 0f, 5f), "pos");
		Assert.Equal("pos=\"1.23,0,5\" ", attr);
		XmlDocument doc = new XmlDocument();
		doc.LoadXml("<node " + attr + "id=\"7\" flag=\"true\"><name> probe </name></node>");
		XmlElement e = doc.DocumentElement;
		Assert.Equal(new Vector3(1.23f, 0f, 5f), XMLUtil.GetVector3(e, "pos"));
		Assert.Equal(Vector3.one, XMLUtil.GetVector3(e, "missing", Vector3.one));
		Assert.Equal(7, XMLUtil.GetInt(e, "id"));
		Assert.Equal(0, XMLUtil.GetInt(e, "flag"));
		Assert.True(XMLUtil.GetBool(e, "flag", false));
		Assert.Equal("probe", XMLUtil.GetNodeString(e, "name"));
	}

	[Fact]
	public void StringConversionReadsValuesAndRejectsBadText()
	{
		Assert.True("1.5,2,-3".ToVector3(out Vector3 v));
		Assert.Equal(new Vector3(1.5f, 2f, -3f), v);
		Assert.True("4,9".ToIntRange(out IntRange range));
		Assert.Equal(9, range.max);
		Assert.False("4".ToIntRange(out range));
		Assert.True("1,2,3".ToIntArray(out int[] ints));
		Assert.Equal(new[] { 1, 2, 3 }, ints);
		Assert.False("x".ToInt(out int _));
		Color32 c = StringConversion.HexToColor32(StringConversion.Color32ToString(new Color32(10, 20, 30, 40)));
		Assert.Equal(new Color32(10, 20, 30, 40), c);
	}

	[Fact]
	public void IoHelperRoundTripsFlexibleIntsAndVectors()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter w = new BinaryWriter(stream);
		foreach (int n in new[] { 0, 100, -100, 70000, int.MinValue })
		{
			w.WriteFlexibleInt(n);
		}
		IOHelper.ExportVector3(w, new Vector3(1f, 2f, 3f));
		long small = stream.Length;
		stream.Position = 0;
		BinaryReader r = new BinaryReader(stream);
		foreach (int n in new[] { 0, 100, -100, 70000, int.MinValue })
		{
			Assert.Equal(n, r.ReadFlexibleInt());
		}
		Assert.Equal(new Vector3(1f, 2f, 3f), IOHelper.ImportVector3(r));
		Assert.True(small < 5 * 4 + 12);
	}

	[Fact]
	public void ValueCompareAppliesEachOperator()
	{
		Assert.True(ValueCompare.Compare(3, 2.5f, ValueCompare.ECompare.Greater));
		Assert.False(ValueCompare.Compare(2.0, 2, ValueCompare.ECompare.Less));
		Assert.True(ValueCompare.Compare("a", "a", ValueCompare.ECompare.Equal));
	}

	[Fact]
	public void KitWritesAnObjectToAFileAndReadsItBack()
	{
		string path = Path.Combine(Path.GetTempPath(), "kit-object-" + System.Guid.NewGuid() + ".bin");
		int[] data = { 3, 1, 4, 1, 5 };
		Assert.True(Kit.WriteObjectToFile(data, path, true));
		Assert.Equal(data, (int[])Kit.ReadObjectFromFile(path, true));
		File.Delete(path);
	}
}
