using UnityEngine;

public class PlayerAction_Inspect : PlayerAction
{
	// What the last look found: the collider hit and where, none when nothing was there.
	public Collider hitCollider;

	public Vector3 hitPoint;

	// The entity of the local factory that the player inspects, 0 when none: the game UI opens its window.
	public int inspectee;

	// What may not happen this tick: the inspection window open, construction start, the guide cards show.
	public bool inhibitedInspectionWindow;

	public bool inhibitedConstruction;

	public bool guideCardBlocked;

	public void HandleInput(bool inhibitedInspectionWindow, bool inhibitedConstruction, bool guideCardBlocked)
	{
		this.inhibitedInspectionWindow = inhibitedInspectionWindow;
		this.inhibitedConstruction = inhibitedConstruction;
		this.guideCardBlocked = guideCardBlocked;
	}

	// A left click while no build tool works, and not in the Dyson sphere editor (its brushes take the clicks),
	// inspects the building of the local planet under the cursor (none: 0); a building taken away, or off the local
	// planet, is inspected no more.
	public override void GameTick(long timei)
	{
		PlanetFactory factory = GameMain.data.factory;
		if (this.inspectee > 0 && (factory == null || factory.entityPool[this.inspectee].id != this.inspectee))
		{
			this.inspectee = 0;
		}
		if (!VFInput.onClick || this.inhibitedInspectionWindow || GameMain.mainPlayer.controller.actionBuild.activeTool != null || UIRoot.instance.uiGame.dysonEditor.active)
		{
			return;
		}
		this.Determine(800f, (int)LayerMaskPreset.Entity, true);
		this.inspectee = (this.hitCollider != null) ? System.Array.IndexOf(GameMain.localPlanet.physics.entityColliders, this.hitCollider) : 0;
	}

	// Looks from the game camera, through the cursor or straight ahead, for the nearest collider on the layers within the distance.
	public void Determine(float maxDistance, int layerMask, bool fromCursor)
	{
		this.hitCollider = null;
		this.hitPoint = Vector3.zero;
		Camera cam = GameCamera.main;
		if (cam == null)
		{
			return;
		}
		Ray ray = fromCursor ? cam.ScreenPointToRay(Input.mousePosition) : new Ray(cam.transform.position, cam.transform.forward);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, maxDistance, layerMask))
		{
			this.hitCollider = hit.collider;
			this.hitPoint = hit.point;
		}
	}
}
