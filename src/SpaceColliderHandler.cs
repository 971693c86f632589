/*
 * Keeps a sphere collider registered while its game object is enabled. Enabling hands the collider
 * to the space sector and to the universe collider cache, and disabling removes it from both.
 * Neither step runs until the game has initialized and a GameMain instance exists.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class SpaceColliderHandler : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnEnable()
	{
		if (UnityGame.globalInitialize && GameMain.instance != null)
		{
			GameMain.spaceSector.FindSpaceCollider(GetComponent<SphereCollider>());
			UniverseColliderCache.ColliderAttachEvent(GetComponent<SphereCollider>(), base.gameObject);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisable()
	{
		if (UnityGame.globalInitialize && GameMain.instance != null)
		{
			GameMain.spaceSector.RemoveSpaceCollider(GetComponent<SphereCollider>());
			UniverseColliderCache.ColliderDetachEvent(GetComponent<SphereCollider>());
		}
	}
}
