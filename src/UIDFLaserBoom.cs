using UnityEngine;

namespace CommonAPI.Systems
{
	// The booms a fortress laser makes where it strikes: the effect prefabs, from the resources.
	public static class UIDFLaserBoom
	{
		public static ESpecVFX[] eSpecVFX
		{
			get
			{
				return new ESpecVFX[] { Resources.Load<ESpecVFX>("Effects/DFLaserBoom") };
			}
		}
	}
}
