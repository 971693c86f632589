/*
 * Polls the gen flag every frame and runs Generate once per tick of that flag.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

namespace UniverseBox
{
	public partial class GenRandomTexture : MonoBehaviour 
	{
	    public string path;
	    public int size;
	    public bool gen;
	    
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    public void Update() 
		{    
			if (gen)
			{
				Generate();
				// Clearing gen here stops Generate running again next frame.
				gen = false;
			}
	    }

	    [MethodImpl(MethodImplOptions.NoInlining)]
	    public void Generate()
		{
			// A size by size texture of random opaque colours, written to path as PNG.
			Texture2D tex = new Texture2D(size, size, TextureFormat.RGBA32, false);
			Color[] colors = new Color[size * size];
			for (int i = 0; i < colors.Length; i++)
			{
				colors[i] = new Color(Random.value, Random.value, Random.value, 1f);
			}
			tex.SetPixels(colors);
			tex.Apply();
			System.IO.File.WriteAllBytes(path, tex.EncodeToPNG());
		}
	}
}
