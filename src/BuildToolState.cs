using UnityEngine;

// The state the build tools draw their previews with: the GPU instancing manager whose alpha property block
// takes the preview's builder points. Made with a manager, or with none for one of its own.
public class BuildToolState : Object
{
	public GPUInstancingManager gpuiManager;

	public BuildToolState(GPUInstancingManager _gpuiManager)
	{
		this.gpuiManager = (_gpuiManager != null) ? _gpuiManager : new GPUInstancingManager();
	}
}
