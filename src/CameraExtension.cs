using UnityEngine;

public static class CameraExtension
{
	extension(Camera camera)
	{
		// The planet frame the camera works in, none when it looks at no planet.
		public CameraPlanetAux planetAux
		{
			get
			{
				return camera.GetComponent<CameraPlanetAux>();
			}
		}

		// The galaxy map frame the camera works in, none when it looks at no map.
		public CameraGalaxyAux galaxyAux
		{
			get
			{
				return camera.GetComponent<CameraGalaxyAux>();
			}
		}
	}
}
