using UnityEngine;

namespace GALRIDOR
{
	// The cutscene shown when a combat game starts; UIRoot updates it by hand each frame.
	public class UICombatCutscene : ManualBehaviour
	{
		public GameDesc gameDesc;

		// Seconds since the cutscene opened.
		public float time;

		public void Open(GameDesc _gameDesc)
		{
			this.gameDesc = _gameDesc;
			this.time = 0f;
			base._Open();
		}

		public void UpdateManual()
		{
			if (!this.active)
			{
				return;
			}
			this.time += Time.deltaTime;
		}
	}
}
