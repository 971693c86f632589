/*
 * Tweens the colour of a UI graphic: the target, else the graphic on its own object.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace GALRIDOR
{
	public class TweenGraphicColor : TweenColor
	{
		private Graphic graphic
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				Graphic graphic = this.target as Graphic;
				if (graphic != null)
				{
					return graphic;
				}
				return base.GetComponent<Graphic>();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Color GetValue()
		{
			Graphic graphic = this.graphic;
			return (graphic != null) ? graphic.color : Color.white;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void SetValue(Color value)
		{
			Graphic graphic = this.graphic;
			if (graphic != null)
			{
				graphic.color = value;
			}
		}
	}
}
