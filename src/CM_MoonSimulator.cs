/*
 * Adds a MeshRenderer and two lists, one of MeshRenderers and one of Textures, to
 * CosmicMessageSimulator, with no methods.
 */
using System.Collections.Generic;
using UnityEngine;

public class CM_MoonSimulator : CosmicMessageSimulator
{
	public MeshRenderer cosmicMsgRenderer;

	public List<MeshRenderer> pixelIconRenderers;

	public List<Texture> pixelIconTextures;
}
