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
	}
}
