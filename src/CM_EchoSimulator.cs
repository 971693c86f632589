/*
 * CosmicMessageSimulator subclass that adds one MeshRenderer reference, cosmicMsgRenderer, and no
 * methods.
 */
using UnityEngine;

public class CM_EchoSimulator : CosmicMessageSimulator
{
	public MeshRenderer cosmicMsgRenderer;
}
