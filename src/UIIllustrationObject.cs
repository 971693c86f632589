/*
 * Base for 3D subjects shown in a UIIllustrationImage; every hook is an empty virtual, so a
 * subclass overrides only what it needs. The image sets imageHovered around enter and exit and
 * passes screen positions, viewport positions and camera rays to the other hooks.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public abstract class UIIllustrationObject : ManualBehaviour
{
	/// <summary>
	/// Runtime-only; it starts false and is never saved with the object.
	/// </summary>
	[System.NonSerialized]
	public bool imageHovered;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void OnPointerEnter()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void OnPointerExit()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void OnPointerHover(Vector2 pixelPos, Vector2 viewportPos, Ray mouseRay)
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void OnPointerDown(int button, Vector2 pixelPos, Vector2 viewportPos, Ray mouseRay)
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void OnPointerUp(int button, Vector2 pixelPos, Vector2 viewportPos, Ray mouseRay)
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void OnPointerClick(int button, Vector2 pixelPos, Vector2 viewportPos, Ray mouseRay)
	{
	}
}
