/*
 * Holds composer settings. These are a document path and a generation directory with a generate
 * toggle, an addLayer toggle, the prefab for new ComposeLayer objects, and the base and brush
 * texture pools.
 */
using UnityEngine;
using System.IO.Compression;
using System.Runtime.CompilerServices;

namespace UniverseBox
{
	public class UniverseComposer : MonoBehaviour 
	{
		[Header("Compose")]
		public string docPath;
		public string genDir;
		public bool generate;

		[Header("Runtime Compose")]
		public bool addLayer;

		[Header("References")]
		public ComposeLayer layerPrefab;
		public Texture2D[] baseTextures;
		public Texture2D[] brushTextures;
		
		public float timeSinceLastSave;
	}
}
