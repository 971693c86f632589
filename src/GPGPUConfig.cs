/*
 * A ScriptableObject asset holding references to eight compute shaders, one for each task named by
 * its field. Because it is an asset, the shaders can be assigned in the editor.
 */
using UnityEngine;

public class GPGPUConfig : ScriptableObject
{
	public ComputeShader GetAreaColliderShader;

	public ComputeShader EntitySignFilterShader;

	public ComputeShader LODCullingShader;

	public ComputeShader SpaceLODCullingShader;

	public ComputeShader DysonSwarmShader;

	public ComputeShader WarningTransformShader;

	public ComputeShader CloudCullingShader;

	public ComputeShader CombatStatProcedureShader;
}
