/*
 * Holds the state of one sky layer. This covers how its base texture blends and is tinted, at what
 * field of view, distance and sorting order it is shown, and the brush settings for painting. It
 * also holds the mask, level and distort canvas textures with their colour arrays, and a grid mesh
 * with a second "x" mesh.
 */
using UnityEngine;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using WinAPI;

namespace UniverseBox
{
	public class ComposeLayer : MonoBehaviour
	{
		public Shader layerShader;
		public Shader brushShader;
		
		/// <summary>
		/// Back-reference to the owning UniverseComposer, hidden from the inspector.
		/// </summary>
		[HideInInspector]
		public UniverseComposer composer;
		
		[Header("Basic Settings")]
		public Texture2D baseTexture;
		public EBlendMode blendMode;
		public float multiplier;
		[ColorUsage(true, true)]
		public Color tintColor;
		public float fov;
		public float distance;
		public int sortingOrder;
		
		/// <summary>
		/// Size, fill colour and level used when the canvas textures are created; resetTextures
		/// flags them for recreation.
		/// </summary>
		[Header("Canvas Texture Settings")]
		public int textureSize;
		[ColorUsage(true, true)]
		public Color startColor;
		public float startLevel;
		public bool resetTextures;
		
		public int appTextureSize;
		public Color appStartColor;
		public float appStartLevel;
		
		[Header("Compose")]
		public bool isComposing;
		public bool locked;
		public Texture2D brushTex;
		public Vector2 brushSize;
		public float brushRotation;
		public float brushOpacity;
		public EPaintTarget brushPaintTarget;
		public EPaintMode brushPaintMode;
		[ColorUsage(true, true)]
		public Color brushColor;
		public float levelDirection;
		public float distortAmount;
		
		public bool erase;
		
		public int baseTexIndex;
		public int brushTexIndex;
		
		public Texture2D maskTex;
		public Texture2D levelTex;
		public Texture2D distortTex;
		
		/// <summary>
		/// Pixel buffers that pair with maskTex, levelTex and distortTex.
		/// </summary>
		public Color[] maskColors;
		public Color[] levelColors;
		public Color[] distortColors;
		
		public MeshFilter mf;
		public MeshRenderer mr;
		public MeshCollider mc;
		public MeshCollider mcx;
		public Mesh mesh;
		public Mesh meshx;
		
		/// <summary>
		/// A grid of kSegment by kSegment cells. It has (32+1)×(32+1)=1089 vertices, 32×32×2=2048
		/// triangles and 2048×3=6144 indices; changing kSegment means updating all three counts.
		/// </summary>
		public const int kSegment = 32;
		public const int kVertexCount = 1089;
		public const int kFaceCount = 2048;
		public const int kIndexCount = 6144;

		/// <summary>
		/// Arrays sized by the constants above, feeding mesh, while vertsx and uvsx feed meshx.
		/// </summary>
		public Vector3[] verts;
		public Vector2[] uvs;
		public int[] indices;
		
		public Vector3[] vertsx;
		public Vector2[] uvsx;
		
		public Material material;
		public Material brushMaterial;
		
		public float display_fov;
		public float display_distance;
	}
}
