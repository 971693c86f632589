/*
 * Physics of the planet that the player is on. s_planet_vel is the universe velocity of that
 * planet's surface frame, which ship poses are measured against.
 */
using UnityEngine;

public class PlanetPhysics
{
	public static Vector3 s_planet_vel;

	// The planet these physics are of, and its place in the universe.
	public PlanetData planet;

	// How many colliders of the planet are in the physics scene now.
	public int colliderCount;

	// The direction of the planet's pull at the universe position uPos (toward its centre, one long); dist is the way from the centre to uPos.
	public VectorLF3 GetGForceAccurate(VectorLF3 uPos, out VectorLF3 dist)
	{
		dist = uPos - this.planet.uPosition;
		return -dist.normalized;
	}

	public VectorLF3 uPosition
	{
		get { return this.planet.uPosition; }
	}

	// The planet's colliders in the physics scene while it is the local planet (the local frame's origin is its
	// centre): its ground, a sphere of its radius on the terrain layer, and a box on the entity layer for each
	// building of its factory, by entity id.
	public GameObject colliderRoot;

	public Collider[] entityColliders = new Collider[0];

	public void Init()
	{
		this.Free();
		this.colliderRoot = new GameObject("Planet Physics");
		GameObject ground = new GameObject("ground");
		ground.layer = 9;
		ground.transform.SetParent(this.colliderRoot.transform, false);
		ground.AddComponent<SphereCollider>().radius = this.planet.realRadius;
		this.colliderCount = 1;
		PlanetFactory factory = this.planet.factory;
		for (int i = 1; factory != null && i < factory.entityCursor; i++)
		{
			if (factory.entityPool[i].id == i)
			{
				this.AddEntityCollider(i);
			}
		}
	}

	// The building's box stands on its place, as wide as the room it takes.
	public void AddEntityCollider(int entityId)
	{
		if (this.colliderRoot == null)
		{
			return;
		}
		EntityData entity = this.planet.factory.entityPool[entityId];
		ItemProto proto = LDB.items.Select(entity.protoId);
		float size = (proto != null && proto.prefabDesc != null) ? Mathf.Max(1f, proto.prefabDesc.buildRadius * 2f) : 1f;
		GameObject go = new GameObject("entity " + entityId);
		go.layer = 12;
		go.transform.SetParent(this.colliderRoot.transform, false);
		go.transform.localPosition = entity.pos;
		go.transform.localRotation = (entity.rot.x == 0f && entity.rot.y == 0f && entity.rot.z == 0f && entity.rot.w == 0f) ? Quaternion.identity : entity.rot;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = Vector3.one * size;
		box.center = new Vector3(0f, size * 0.5f, 0f);
		if (entityId >= this.entityColliders.Length)
		{
			System.Array.Resize<Collider>(ref this.entityColliders, System.Math.Max(entityId + 1, this.entityColliders.Length * 2));
		}
		this.entityColliders[entityId] = box;
		this.colliderCount++;
	}

	public void RemoveEntityCollider(int entityId)
	{
		if (entityId < this.entityColliders.Length && this.entityColliders[entityId] != null)
		{
			Object.Destroy(this.entityColliders[entityId].gameObject);
			this.entityColliders[entityId] = null;
			this.colliderCount--;
		}
	}

	public void Free()
	{
		if (this.colliderRoot != null)
		{
			Object.Destroy(this.colliderRoot);
		}
		this.colliderRoot = null;
		this.entityColliders = new Collider[0];
		this.colliderCount = 0;
	}
}
