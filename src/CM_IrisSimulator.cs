/*
 * Adds an Animation and two LineRenderer references to CosmicMessageSimulator, with no methods of
 * its own.
 */
using UnityEngine;

public class CM_IrisSimulator : CosmicMessageSimulator
{
	public Animation anim;

	public LineRenderer cosmicMsgRenderer0;

	public LineRenderer cosmicMsgRenderer1;
}
