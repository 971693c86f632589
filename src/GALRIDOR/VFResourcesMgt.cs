using System;
using System.IO;
using UnityEngine;

namespace GALRIDOR
{
	public static class VFResourcesMgt
	{
		// Loads an asset from a local file (a path under the data folder, or a full path); onLoaded gets whether it loaded.
		// Textures are read from their image bytes; a missing file gives a blank asset.
		public static T LoadLocal<T>(string path, Action<bool> onLoaded) where T : UnityEngine.Object
		{
			string full = Path.IsPathRooted(path) ? path : Path.Combine(Application.dataPath, path);
			bool loaded = false;
			UnityEngine.Object asset;
			if (typeof(T) == typeof(Texture2D))
			{
				Texture2D texture = new Texture2D(2, 2);
				if (File.Exists(full))
				{
					loaded = texture.LoadImage(File.ReadAllBytes(full));
				}
				asset = texture;
			}
			else
			{
				asset = Resources.Load<T>(path);
				loaded = asset != null;
			}
			if (onLoaded != null)
			{
				onLoaded(loaded);
			}
			return asset as T;
		}
	}
}
