using System.Collections.Generic;
using UnityEngine;

public abstract class BuildTool
{
    private string _name;

    private GameData _gameData;

    private Player _player;

    private PlayerController _controller;

    private Camera _mainCamera;

    private Transform _mainCameraTrans;

    private PlayerAction_Build _actionBuild;

    private List<BuildPreview> _buildPreviews;

    private bool _inited;

    private bool _active;

    public string name
    {
        get
        {
            return this._name;
        }
        set
        {
            this._name = value;
        }
    }

    public GameData gameData
    {
        get
        {
            return this._gameData;
        }
        set
        {
            this._gameData = value;
        }
    }

    public Player player
    {
        get
        {
            return this._player;
        }
        set
        {
            this._player = value;
        }
    }

    public PlayerController controller
    {
        get
        {
            return this._controller;
        }
        set
        {
            this._controller = value;
        }
    }

    public Camera mainCamera
    {
        get
        {
            return this._mainCamera;
        }
        set
        {
            this._mainCamera = value;
        }
    }

    public Transform mainCameraTrans
    {
        get
        {
            return this._mainCameraTrans;
        }
        set
        {
            this._mainCameraTrans = value;
        }
    }

    public PlayerAction_Build actionBuild
    {
        get
        {
            return this._actionBuild;
        }
        set
        {
            this._actionBuild = value;
        }
    }

    public List<BuildPreview> buildPreviews
    {
        get
        {
            return this._buildPreviews;
        }
        set
        {
            this._buildPreviews = value;
        }
    }

    public bool inited
    {
        get
        {
            return this._inited;
        }
        set
        {
            this._inited = value;
        }
    }

    public bool active
    {
        get
        {
            return this._active;
        }
        set
        {
            this._active = value;
        }
    }

    public int frame;

    public Ray mouseRay;

    public PlanetData planet;

    public PlanetFactory factory;

    public StorageComponent tmpPackage;

    public int tmpInhandId;

    public int tmpInhandCount;

    public int tmpFGenCount;

    public static int[] _nearObjectIds;

    public static int _nearObjectCount;

    public static int[] _overlappedIds;

    public static int _overlappedCount;

    public static Collider[] _tmp_cols;

    public static int[] _tmp_ids;

    public static Pose[] emptyPoseArr;

    public static Vector3[] emptyExtArr;

    public static int[] emptyRefArr;

    // Where the cursor is on the planet: whether it is on the ground, the place there, and the entity at that place.
    public bool castGround;

    public Vector3 castGroundPos;

    public int castObjectId;

    public void Init(Player _player, PlayerAction_Build _actionBuild)
    {
        this.name = this.GetType().Name;
        this.player = _player;
        this.gameData = _player.gameData;
        this.controller = _player.controller;
        this.actionBuild = _actionBuild;
        this.tmpPackage = _player.package;
        this.buildPreviews = new List<BuildPreview>();
        this.inited = true;
    }

    // Whether the player is in this tool's mode.
    public abstract bool DetermineActive();

    public virtual void _OnOpen()
    {
    }

    public virtual void _OnClose()
    {
        this.buildPreviews.Clear();
    }

    public virtual void _OnTick(long time)
    {
    }

    // The cursor's place on the ground from the game camera's ray through the mouse (kept as it is without a
    // camera), and the entity standing there (the one whose box the ray meets first, when it meets one).
    public void UpdateRaycast()
    {
        this.mainCamera = GameCamera.main;
        if (this.mainCamera != null)
        {
            this.mainCameraTrans = this.mainCamera.transform;
            this.mouseRay = this.mainCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            this.castGround = Physics.Raycast(this.mouseRay, out hit, 800f, (int)LayerMaskPreset.Terrain);
            if (this.castGround)
            {
                // The ground's sphere lies at the planet's radius, under its land: the cursor's place is where the
                // ray meets the land's height (the height a building stands at), stepped back along the ray.
                Vector3 dir = this.mouseRay.direction.normalized;
                this.castGroundPos = hit.point;
                for (int i = 0; i < 8; i++)
                {
                    float rise = Mathf.Max(this.planet.data.QueryHeight(this.castGroundPos), this.planet.radius) - this.castGroundPos.magnitude;
                    this.castGroundPos += dir * (rise / Vector3.Dot(dir, this.castGroundPos.normalized));
                }
            }
        }
        this.castObjectId = this.castGround ? this.GetObjectAt(this.castGroundPos) : 0;
        RaycastHit hitObject;
        if (this.mainCamera != null && Physics.Raycast(this.mouseRay, out hitObject, 800f, (int)LayerMaskPreset.Entity))
        {
            this.castObjectId = System.Array.IndexOf(this.planet.physics.entityColliders, hitObject.collider);
        }
    }

    // The entity of the factory whose room holds the place, the nearest one; 0 when none does.
    public int GetObjectAt(Vector3 pos)
    {
        int found = 0;
        float best = float.MaxValue;
        for (int i = 1; i < this.factory.entityCursor; i++)
        {
            EntityData entity = this.factory.entityPool[i];
            ItemProto item = LDB.items.Select(entity.protoId);
            float dist = (entity.pos - pos).magnitude;
            if (entity.id == i && item != null && item.prefabDesc != null && dist < item.prefabDesc.buildRadius && dist < best)
            {
                found = i;
                best = dist;
            }
        }
        return found;
    }

    // Upright on the planet's surface at the place, turned by the yaw (degrees) about its up axis.
    public static Quaternion SphericalRotation(Vector3 pos, float yaw)
    {
        Vector3 dir = pos.normalized;
        Vector3 axis = Vector3.Cross(Vector3.up, dir);
        Quaternion rot = (axis.sqrMagnitude < 1E-08f) ? ((dir.y > 0f) ? Quaternion.identity : Quaternion.AngleAxis(180f, Vector3.right)) : Quaternion.AngleAxis(Vector3.Angle(Vector3.up, dir), axis.normalized);
        return rot * Quaternion.Euler(0f, yaw, 0f);
    }

    // A preview of the item standing on the ground at the place.
    public BuildPreview CreatePreview(ItemProto item, Vector3 pos, float yaw)
    {
        BuildPreview bp = new BuildPreview();
        bp.item = item;
        bp.desc = (item != null) ? item.prefabDesc : null;
        Vector3 dir = pos.normalized;
        bp.lpos = dir * Mathf.Max(this.planet.data.QueryHeight(dir), this.planet.radius);
        bp.lrot = BuildTool.SphericalRotation(bp.lpos, yaw);
        bp.previewIndex = this.buildPreviews.Count;
        bp.needModel = true;
        return bp;
    }

    // The build condition of each preview: the item is a building, the ground under it is above the sea, it
    // keeps its room from each entity and each preview before it, and the package holds its item (counted
    // over the previews so far). Whether all hold.
    public bool CheckBuildConditions()
    {
        bool ok = this.buildPreviews.Count > 0;
        for (int i = 0; i < this.buildPreviews.Count; i++)
        {
            BuildPreview bp = this.buildPreviews[i];
            bp.condition = this.CheckBuildCondition(i);
            ok &= bp.condition == EBuildCondition.Ok;
        }
        return ok;
    }

    public EBuildCondition CheckBuildCondition(int index)
    {
        BuildPreview bp = this.buildPreviews[index];
        if (bp.desc == null)
        {
            return EBuildCondition.Failure;
        }
        if (this.planet.data.QueryHeight(bp.lpos) < this.planet.radius)
        {
            return EBuildCondition.NeedGround;
        }
        for (int i = 1; i < this.factory.entityCursor; i++)
        {
            EntityData entity = this.factory.entityPool[i];
            ItemProto item = LDB.items.Select(entity.protoId);
            if (entity.id == i && item != null && item.prefabDesc != null && (entity.pos - bp.lpos).magnitude < item.prefabDesc.buildRadius + bp.desc.buildRadius)
            {
                return EBuildCondition.Collide;
            }
        }
        int need = 1;
        for (int j = 0; j < index; j++)
        {
            BuildPreview other = this.buildPreviews[j];
            if (other.desc != null && (other.lpos - bp.lpos).magnitude < other.desc.buildRadius + bp.desc.buildRadius)
            {
                return EBuildCondition.Collide;
            }
            need += (other.item == bp.item) ? 1 : 0;
        }
        if (this.tmpPackage.GetItemCount(bp.item.ID) < need)
        {
            return EBuildCondition.NotEnoughItem;
        }
        return EBuildCondition.Ok;
    }

    // The cursor shows the first error of the previews (nothing when all hold).
    public void ShowConditions()
    {
        this.actionBuild.model.cursorState = 0;
        this.actionBuild.model.cursorText = "";
        for (int i = 0; i < this.buildPreviews.Count; i++)
        {
            if (this.buildPreviews[i].condition != EBuildCondition.Ok)
            {
                this.actionBuild.model.cursorState = -1;
                this.actionBuild.model.cursorText = this.buildPreviews[i].conditionText;
                break;
            }
        }
    }

    // Each preview becomes an entity of the factory, its item taken from the package.
    public void CreateBuildings()
    {
        for (int i = 0; i < this.buildPreviews.Count; i++)
        {
            BuildPreview bp = this.buildPreviews[i];
            int inc;
            this.tmpPackage.TakeItem(bp.item.ID, 1, out inc);
            EntityData entity = default(EntityData);
            entity.protoId = bp.item.ID;
            entity.pos = bp.lpos;
            entity.rot = bp.lrot;
            bp.objId = this.factory.AddEntityData(entity);
            this.factory.CreateEntityLogicComponents(bp.objId, bp.desc);
            GameMain.onBuild?.Invoke(this.factory.planetId, bp.item.ID, bp.objId);
            GameMain.data.gameLogic?.achievementLogic.NotifyOnBuild(this.factory.planetId, bp.item.ID, bp.objId);
            GameMain.data.gameLogic?.milestoneLogic.NotifyOnBuild(this.factory.planetId, bp.item.ID, bp.objId);
        }
    }
}
