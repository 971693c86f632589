/*
 * Places and moves blueprint preview instances on the renderers in buildPreviewRenderers, indexed
 * by model index. Each Add overload forwards to that renderer's AddInst and hands back the
 * instance index it returns. The Alter overloads move that instance and then copy the change to
 * the model's LOD renderers, which sit at the model indices just after the prefab's own
 * modelIndex. The two-point overloads lay out three instances per model (start, end and a midpoint
 * piece) plus optional end-cap models. The matching Alter overload expects those three at
 * modelInstId, +1 and +2. activePlanet supplies the planet position used for culling radii.
 */
using PRocess;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class BPGPUInstancingManager
{
	public ComputeBuffer animBuffer;

	public ComputeBuffer argBuffer;

	public uint[] _tmpArgArray;

	public const int kModelArgLength = 100;

	public PrefabDesc[] prefabDescs;

	public ObjectRenderer[] buildPreviewRenderers;

	public int[] lodCounts;

	public int[] rendererTypes;

	public int[] bpRendererRefreshPool;

	public int bpRendererRefreshCursor;

	public int bpRendererRefreshCapacity;

	public PlanetData specifyPlanet;

	/// <summary>
	/// A specifyPlanet set on the manager takes priority; otherwise the player's current local
	/// planet is used, and that can be null.
	/// </summary>
	public PlanetData activePlanet
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (this.specifyPlanet != null)
			{
				return this.specifyPlanet;
			}
			return GameMain.localPlanet;
		}
	}

	/// <summary>
	/// Writes a log line on every read. Without a specified planet, the null-conditional lookup
	/// yields null when there is no local planet.
	/// </summary>
	public PlanetFactory activeFactory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (this.specifyPlanet != null)
			{
				Loader.Log($"active planet {specifyPlanet.factory}");
				return this.specifyPlanet.factory;
			}
			Loader.Log($"game planet {GameMain.localPlanet?.factory}");
			return GameMain.localPlanet?.factory;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ObjectRenderer GetBuildPreviewRenderer(int modelIndex)
	{
		// Builds and logs a full stack trace on every call. There is no bounds or null check, so
		// modelIndex must address a renderer already stored in buildPreviewRenderers.
		Loader.Log($"get build render with  {modelIndex} {Environment.StackTrace}");
		return this.buildPreviewRenderers[modelIndex];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddBuildPreviewModel(int modelIndex, out int modelInstIdx, int animIdx, UnityEngine.Vector3 pos, UnityEngine.Quaternion rot, bool setBuffer = true)
	{
		Loader.Log("place with gpu");
		modelInstIdx = this.buildPreviewRenderers[modelIndex].AddInst(animIdx, pos, rot, setBuffer);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddBuildPreviewModel(int modelIndex, out int modelInstIdx, int animIdx, UnityEngine.Vector3 pos, UnityEngine.Quaternion rot, uint state, bool setBuffer = true)
	{
		Loader.Log("place with bp gpu state");
		modelInstIdx = this.buildPreviewRenderers[modelIndex].AddInst(animIdx, pos, rot, state, setBuffer);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddBuildPreviewModel(int modelIndex, out int modelInstIdx, int animIdx, Vector3 pos, Quaternion rot, Vector3 pos2, Quaternion rot2, int t1, int t2, bool setBuffer = true)
	{
		Loader.Log("place with gpu 2");
		// Unit direction from pos to pos2. If the two points coincide, Unity's normalized returns
		// a zero vector.
		Vector3 between = (pos2 - pos).normalized; //normalized trajectory vec
		// Midpoint of the span, pulled 0.08 units back toward pos along it. Example: pos (0,0,0)
		// and pos2 (0,0,2) give midpoint (0,0,1) and pos3 (0,0,0.92).
		Vector3 pos3 = (pos2 + pos) * 0.5f - between * 0.08f;


		// up points from the coordinate origin through pos3; forward and rot3 orient the middle
		// piece from up and the span direction.
		Vector3 up = pos3.normalized;
		Vector3 forward = up.Any(between.normalized);
		Quaternion rot3 = Quaternion.LookRotation(forward, Vector3.Cross(forward, up));
		// The order of these AddInst calls on the modelIndex renderer fixes the layout the
		// two-point AlterBuildPreviewModel relies on: start at modelInstIdx, end at +1, midpoint
		// at +2. This holds as long as the renderer hands out consecutive indices and neither t1
		// nor t2 equals modelIndex.
		modelInstIdx = this.buildPreviewRenderers[modelIndex].AddInst(animIdx, pos, rot, setBuffer);
		// A negative t2 or t1 means no end-cap model. Otherwise that renderer gets one instance
		// with anim index 0 at the matching end, and its index is not returned.
		if (t2 >= 0)
		{
			this.buildPreviewRenderers[t2].AddInst(0, pos2, rot2, setBuffer);
		}
		this.buildPreviewRenderers[modelIndex].AddInst(animIdx, pos2, rot2, setBuffer);
		this.buildPreviewRenderers[modelIndex].AddInst(animIdx, pos3, rot3, setBuffer);
		if (t1 >= 0)
		{
			this.buildPreviewRenderers[t1].AddInst(0, pos, rot, setBuffer);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveBuildPreviewModel(int modelIndex, int modelInstIdx, bool setBuffer = true)
	{
		this.buildPreviewRenderers[modelIndex].RemoveInst(modelInstIdx, setBuffer);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveObjectModelUpdate()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetObjRefreshCapacity(int newCapacity)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AlterBuildPreviewModel(int modelIndex, int modelInstIdx, int animIdx, UnityEngine.Vector3 pos, UnityEngine.Quaternion rot, uint state, bool setBuffer = true)
	{
		this.buildPreviewRenderers[modelIndex].AlterInst(modelInstIdx, animIdx, pos, rot, state, setBuffer);
		// For LOD prefabs, the culling radius is the instance's distance from the planet's
		// uPosition plus the bounds radius of the first LOD mesh. Example: 150 units away with a
		// radius of 4 gives 154.
		bool flag = this.prefabDescs[modelIndex].lodCount > 0;
		if (flag)
		{
			Vector3 lhs = pos - this.activePlanet.uPosition;
			this.buildPreviewRenderers[modelIndex].cullingRadius = lhs.magnitude + this.prefabDescs[modelIndex].lodMesh[0].bounds.radius;
			Debug.LogError("flag");
		}
		// lodCounts is read separately from prefabDescs[].lodCount. Each extra LOD level is the
		// renderer at the prefab's modelIndex + 1 up to + (count - 1), and it is moved at the same
		// instance index. Example: prefab modelIndex 40 with 3 levels also updates renderers 41
		// and 42.
		if (this.lodCounts[modelIndex] > 1)
		{
			for (int i = 0; i < this.lodCounts[modelIndex] - 1; i++)
			{
				this.buildPreviewRenderers[this.prefabDescs[modelIndex].modelIndex + i + 1].AlterInst(modelInstIdx, animIdx, pos, rot, state, setBuffer);
			}
			Debug.LogError("flag2");
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AlterBuildPreviewModel(int modelIndex, int modelInstId, int animIdx, Vector3 pos, Quaternion rot, Vector3 pos2, Quaternion rot2, int t1, int t2, bool setBuffer = true)
	{
		// Same midpoint and orientation as the two-point add. The three slots are altered as
		// modelInstId (start), +1 (end) and +2 (midpoint).
		Vector3 between = (pos2 - pos).normalized; 
		Vector3 between2 = (pos2 + pos) * 0.5f - between * 0.08f;
		Vector3 up = between2.normalized;
		Vector3 forward = up.Any(between.normalized);
		// The end instance and its t2 cap are moved first, both at slot modelInstId + 1, through
		// the AlterInst overload that takes no state.
		this.buildPreviewRenderers[modelIndex].AlterInst(modelInstId + 1, animIdx, pos2, rot2, setBuffer);
		if (t2 >= 0)
		{
			this.buildPreviewRenderers[t2].AlterInst(modelInstId + 1, animIdx, pos2, rot2, setBuffer);
		}
		this.buildPreviewRenderers[modelIndex].AlterInst(modelInstId, animIdx, pos, rot, setBuffer);
		bool flag = this.prefabDescs[modelIndex].lodCount > 0;
		if (flag)
		{
			Vector3 lhs = pos - this.activePlanet.uPosition;
			this.buildPreviewRenderers[modelIndex].cullingRadius = lhs.magnitude + this.prefabDescs[modelIndex].lodMesh[0].bounds.radius;
		}
		if (this.lodCounts[modelIndex] > 1)
		{
			for (int i = 0; i < this.lodCounts[modelIndex] - 1; i++)
			{
				this.buildPreviewRenderers[this.prefabDescs[modelIndex].modelIndex + i + 1].AlterInst(modelInstId, animIdx, pos, rot, setBuffer);
			}
		}
		// The midpoint rotation is rebuilt from the current span, so the middle piece follows the
		// moved ends.
		this.buildPreviewRenderers[modelIndex].AlterInst(modelInstId + 2, animIdx, between2, Quaternion.LookRotation(forward, Vector3.Cross(forward, up)), setBuffer);
		// The t1 cap is moved at slot modelInstId in its own renderer.
		if (t1 >= 0)
		{
			this.buildPreviewRenderers[t1].AlterInst(modelInstId, animIdx, pos, rot, setBuffer);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AlterBuildPreviewModel(int modelIndex, int modelInstId, int animIdx, Vector3 pos, Quaternion rot, bool setBuffer = true)
	{
		// Same culling-radius and LOD steps as the state overload, with no state value passed.
		this.buildPreviewRenderers[modelIndex].AlterInst(modelInstId, animIdx, pos, rot, setBuffer);
		bool flag = this.prefabDescs[modelIndex].lodCount > 0;
		if (flag)
		{
			Vector3 lhs = pos - this.activePlanet.uPosition;
			this.buildPreviewRenderers[modelIndex].cullingRadius = lhs.magnitude + this.prefabDescs[modelIndex].lodMesh[0].bounds.radius;
		}
		if (this.lodCounts[modelIndex] > 1)
		{
			for (int i = 0; i < this.lodCounts[modelIndex] - 1; i++)
			{
				this.buildPreviewRenderers[this.prefabDescs[modelIndex].modelIndex + i + 1].AlterInst(modelInstId, animIdx, pos, rot, setBuffer);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SyncAllGPUBuffer()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Render()
	{
		
	}
}
