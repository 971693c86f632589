using UnityEngine;

namespace GALRIDOR
{
	// Keeps a rect transform under a moving parent: it takes the parent's position offset at SetParent and
	// keeps that offset as the parent moves.
	public class RectTransformMovementMatching : MonoBehaviour
	{
		public RectTransform target;

		public Vector2 offset;

		public void SetParent(RectTransform parent)
		{
			this.target = parent;
			RectTransform self = base.transform as RectTransform;
			if (self != null && parent != null)
			{
				this.offset = self.anchoredPosition - parent.anchoredPosition;
			}
		}

		private void LateUpdate()
		{
			RectTransform self = base.transform as RectTransform;
			if (self != null && this.target != null && self.parent != this.target)
			{
				self.anchoredPosition = this.target.anchoredPosition + this.offset;
			}
		}
	}
}
