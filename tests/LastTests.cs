// Jobs of the gizmo curve, the affinity mask block and the global shader values and version order.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class LastTests
{
	[Fact]
	public void BombCurveGizmoPoolsAndDrawsItsCurveWithAPremultipliedTint()
	{
		Boot.Start(new string[0]);
		Texture tex = new Texture2D(2, 2);
		ShaderRef.bombCurveTexs = new Texture[] { new Texture2D(2, 2), tex };
		VectorLF3[] points = { new VectorLF3(1, 2, 3), new VectorLF3(4, 5, 6), new VectorLF3(7, 8, 9) };
		BombCurveGizmo g = BombCurveGizmo.Create(2, points, 2);
		g.alive = true;
		g.InitGeometry();
		g.color = new Color(1f, 0.5f, 0f, 0.5f);
		g.tiling = false;
		g.RefreshMaterial();
		Assert.Same(tex, g.lineMaterial.GetTexture(ShaderRef.BaseMap));
		Assert.Equal(new Color(0.5f, 0.25f, 0f, 0.5f), g.lineMaterial.GetColor("_TintColor"));
		Assert.True(g.lineMaterial.IsKeywordEnabled("_NO_TILING"));
		Assert.False(g.materialDirity);
		g.ManualRefresh();
		Assert.Equal(2, g.lineRenderer.positionCount);
		Assert.Equal(new Vector3(4, 5, 6), g.lineRenderer.GetPosition(1));
		Assert.True(g.lineRenderer.enabled);
		// A gizmo switches itself off when enabled; once switched on again, deactivating it while it
		// is live hands it back to the pool, and the next Create reuses it.
		Assert.False(g.enabled);
		g.enabled = true;
		g.gameObject.SetActive(false);
		Assert.Same(g, BombCurveGizmo.Create(1, points, 3));
		Assert.True(g.gameObject.activeSelf);
		Assert.Equal(0, g.textureIndex);
		g.alive = false;
		Object.Destroy(g.gameObject);
	}

	[Fact]
	public void AffinityMaskBlockShowsItsBitAndHighlightsWhenTheMaskHasIt()
	{
		Boot.Start(new string[0]);
		UIAffinityMaskBlock block = StandInHost.Boot("MaskBlock", typeof(RectTransform), typeof(UIAffinityMaskBlock)).GetComponent<UIAffinityMaskBlock>();
		block.SetData(5, true);
		Assert.Equal("#5:", block.maskText.text);
		Assert.Equal("20", block.button.captionText.text);
		block.SetData(3, false);
		Assert.Equal("1000", block.button.captionText.text);
		block._Update(0b1001);
		Assert.True(block.button.highlighted);
		Assert.Equal(block.buttonTextHighlightColor, block.button.captionText.color);
		block._Update(0b0001);
		Assert.False(block.button.highlighted);
		Assert.Equal(block.buttonTextNormalColor, block.button.captionText.color);
		int clicked = -1;
		UIAffinityMaskBlock.onButtonClick = b => clicked = b;
		block.button.onClick.Invoke(7);
		Assert.Equal(7, clicked);
		UIAffinityMaskBlock.onButtonClick = null;
		Object.Destroy(block.gameObject);
	}

	[Fact]
	public void GlobalObjectPushesTheTimeAndShaderGlobalsAndOrdersVersions()
	{
		Boot.Start(new string[0]);
		GlobalObject obj = StandInHost.Boot("GlobalObjectTest", typeof(GlobalObject)).GetComponent<GlobalObject>();
		GlobalObject.timeSinceStart = 12.34567;
		obj.UpdateShaderGlobalBuffer();
		int[] args = new int[10];
		GlobalObject.shaderInt32ArgBuffer.GetData(args);
		Assert.Equal(12, args[2]);
		Assert.Equal(3456, args[3]);
		Vector4 time = Shader.GetGlobalVector("_Time");
		Assert.Equal(12.34567f, time.y, 4);
		Assert.Equal(12.34567f * 3f, time.w, 3);
		Assert.Equal(new Vector4(1000f, 1200f, 0.0008333334f, 0f), Shader.GetGlobalVector("_FogParams"));
		Assert.Equal(1f, Shader.GetGlobalFloat("_ShadowMultiplier"));
		obj.OnDestroy();
		Assert.Null(GlobalObject.shaderInt32ArgBuffer);

		Version a = new Version(1, 2, 3) { Build = 4 };
		Version b = a;
		Assert.Equal(0, GlobalObject.VersionCompare(a, b));
		b.Build = 5;
		Assert.Equal(1, GlobalObject.VersionCompare(a, b));
		b.Minor = 1;
		Assert.Equal(-1, GlobalObject.VersionCompare(a, b));
		Object.Destroy(obj.gameObject);
	}
}
