using UnityEngine;

public static class CameraExtension
{
	extension(Camera camera)
	{
		// The planet frame the camera works in, none when it looks at no planet (or there is no camera).
		public CameraPlanetAux planetAux
		{
			get
			{
				return camera ? camera.GetComponent<CameraPlanetAux>() : null;
			}
		}

		// The galaxy map frame the camera works in, none when it looks at no map (or there is no camera).
		public CameraGalaxyAux galaxyAux
		{
			get
			{
				return camera ? camera.GetComponent<CameraGalaxyAux>() : null;
			}
		}
	}
}
