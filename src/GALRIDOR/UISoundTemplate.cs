/*
 * A shared template maps a priority index to a sound name, and PlayerByPriority plays that sound,
 * skipping out-of-range indices and empty names.
 */
using UnityEngine;

namespace GALRIDOR
{
	public class UISoundTemplate
	{
		public static UISoundTemplate template = new UISoundTemplate();

		// The audio names of the template, by priority.
		public string[] soundNames = new string[0];

		public void PlayerByPriority(int priority)
		{
			if (this.soundNames == null || priority < 0 || priority >= this.soundNames.Length || string.IsNullOrEmpty(this.soundNames[priority]))
			{
				return;
			}
			VFAudio.Create(this.soundNames[priority], null, Vector3.zero, true);
		}
	}
}
