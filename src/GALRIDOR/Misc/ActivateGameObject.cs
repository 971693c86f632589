/*
 * Shows one of its object's children at a time: ActivateChild leaves the child at the index active and
 * the others not (an index past the last shows none); DeactivateChildren hides them all.
 */
using UnityEngine;

namespace GALRIDOR.Misc
{
	public class ActivateGameObject : MonoBehaviour
	{
		public void ActivateChild(int index)
		{
			for (int i = 0; i < base.transform.childCount; i++)
			{
				base.transform.GetChild(i).gameObject.SetActive(i == index);
			}
		}

		public void DeactivateChildren()
		{
			this.ActivateChild(-1);
		}
	}
}
