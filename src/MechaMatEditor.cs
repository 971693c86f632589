using UnityEngine;

public static class MechaMatEditor
{
	// Renders the mesh with the material through the camera into the texture.
	public static void DrawMechaMaterialViewOnDesignModeToTexture(Camera camera, Mesh mesh, Material material, RenderTexture texture)
	{
		if (camera == null || mesh == null || material == null || texture == null)
		{
			return;
		}
		RenderTexture targetTexture = camera.targetTexture;
		camera.targetTexture = texture;
		Graphics.DrawMesh(mesh, Matrix4x4.identity, material, camera.gameObject.layer, camera);
		camera.Render();
		camera.targetTexture = targetTexture;
	}
}
