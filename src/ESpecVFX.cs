using UnityEngine;

namespace CommonAPI.Systems
{
	// A special effect placed in the scene: made, it stands at its pose's place.
	public class ESpecVFX : ManualBehaviour
	{
		public AstroPose pose;

		public override void _OnCreate()
		{
			base.transform.position = this.pose.pos;
		}
	}
}
