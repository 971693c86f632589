using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The player: the mecha it drives, its item package, the planet it stands on and its place in the
/// universe.
/// </summary>
public class Player
{
	public const int kPackageSize = 40;

	public int id;

	// The team the player belongs to (what a miner's team is compared with).
	public int teamId;

	public GameData gameData;

	public Mecha mecha;

	// The mecha's forge crafts by a recipe (recipe, items and counts taken, products and counts made).
	public event System.Action<int, int[], int[], int[], int[]> onMechaUseRecipe;

	public StorageComponent package;

	// The delivery package of the player's mecha.
	public DeliveryPackage deliveryPackage;

	// The slots of a new delivery package (the fewest its panel lays out).
	public const int kDeliveryPackageSize = 10;

	// How high over the sea the land stands at most where the player lands, in metres.
	public const float kLandHeight = 4f;

	/// <summary>
	/// The package as a planet simulation sees it while one runs (PlanetSimulator.currentPS).
	/// </summary>
	public StorageComponent packageSimulated;

	/// <summary>
	/// The planet simulations that changed packageSimulated, each with the data it keeps for it.
	/// </summary>
	public Dictionary<PlanetSimulator, object> simulatedNodes;

	public object nebulaPlayer;

	public PlayerController controller;

	// The player's navigation: where it heads and what its indicator points at.
	public PlayerNavigation navigation;

	// The player's object in the scene: it carries the controller.
	public GameObject gameObject;

	public Transform transform
	{
		get
		{
			return (this.gameObject != null) ? this.gameObject.transform : null;
		}
	}

	// The sail panel reads the one transform under this name.
	public Transform uTransform
	{
		get
		{
			return this.transform;
		}
	}

	// The player's place on the local planet (its object's position), and the radii of the mask around it that the
	// renderers cull the main view by.
	public Vector3 position
	{
		get
		{
			return (this.gameObject != null) ? this.gameObject.transform.position : Vector3.zero;
		}
	}

	public Vector2 mainViewMaskRadius;

	public EMovementState movementState;

	public VectorLF3 uVelocity;

	// The speed of the player in space (m/s).
	public float sailSpeed
	{
		get
		{
			return (float)this.uVelocity.magnitude;
		}
	}

	// The player is not yet placed in the world this frame (it spawns in the next one).
	public bool inhibitSpawnFrame;

	public SkillTargetLocal skillTargetLocal;

	public int viewingObjectIndex;

	public int life;

	public bool dead;

	public bool swimming;

	public bool sailing
	{
		get
		{
			return this.movementState == EMovementState.Sail;
		}
	}

	public bool warping
	{
		get
		{
			return this.warpping;
		}
		set
		{
			this.warpping = value;
		}
	}

	/// <summary>
	/// The planet the player stands on, null while it flies in space.
	/// </summary>
	public PlanetData planetData;

	public VectorLF3 uPosition;

	public Quaternion uRotation;

	public Vector3 targetPos;


	/// <summary>
	/// The arm model the mecha wears, and whether it changed since the model was last built.
	/// </summary>
	public int armModelIndex;

	public bool armModelDirty;

	// The arm models the player keeps, by index (armModelIndex is the one worn).
	public PlayerArmModel[] armModels = new PlayerArmModel[] { new PlayerArmModel() };

	private PlayerOwnerComponent _ownerComponent;

	public PlayerOwnerComponent ownerComponent
	{
		get
		{
			if (this._ownerComponent == null)
			{
				this._ownerComponent = new PlayerOwnerComponent(this);
			}
			return this._ownerComponent;
		}
	}

	public long sandCount;

	public bool sandboxMode;

	public PlayerSandbox Sandbox;

	public int fleetId;

	public bool warpping;

	public float warpState;

	/// <summary>
	/// How much the player steers its flight along its own axis, from 0 (not at all) to 1.
	/// </summary>
	public float flightAxialControl;

	public int planetId
	{
		get
		{
			return (this.planetData != null) ? this.planetData.id : 0;
		}
	}

	// The cutscenes read the planet's id under this name.
	public int uPlanetId
	{
		get
		{
			return this.planetId;
		}
	}

	public static Player Create(GameData _gameData, int _id)
	{
		Player player = new Player();
		player.id = _id;
		player.gameData = _gameData;
		player.sandboxMode = _gameData.gameDesc != null && _gameData.gameDesc.isSandboxMode;
		player.Sandbox = new PlayerSandbox();
		player.Sandbox.isSandboxMode = player.sandboxMode;
		player.package = new StorageComponent(Player.kPackageSize, false);
		player.packageSimulated = new StorageComponent(Player.kPackageSize, false);
		player.deliveryPackage = new DeliveryPackage();
		player.deliveryPackage.Init(Player.kDeliveryPackageSize, Configs.freeMode.deliveryPackageStackSizeMultiplier);
		player.uRotation = Quaternion.identity;
		player.simulatedNodes = new Dictionary<PlanetSimulator, object>();
		player.mecha = new Mecha();
		player.mecha.Init(player);
		player.CreateController();
		return player;
	}

	public void Free()
	{
		if (this.mecha != null)
		{
			this.mecha.Free();
			this.mecha = null;
		}
		if (this.package != null)
		{
			this.package.Free();
			this.package = null;
		}
		if (this.packageSimulated != null)
		{
			this.packageSimulated.Free();
			this.packageSimulated = null;
		}
		if (this.controller != null)
		{
			this.controller.actionBuild.Free();
			// The effects stop at once (they read the controller, gone below); the object goes at the frame's end.
			this.effect.gameObject.SetActive(false);
			Object.Destroy(this.effect.gameObject);
			Object.Destroy(this.controller.posTracker.gameObject);
			Object.Destroy(this.controller.velTracker.gameObject);
			Object.Destroy(this.gameObject);
			this.controller = null;
		}
		this.planetData = null;
		this.gameData = null;
	}

	/// <summary>
	/// The player stands on the planet, on the surface (its object's place and rotation in the planet's frame): at
	/// the grid point nearest to its north pole whose land stands above the sea and at most kLandHeight over the
	/// ground the player walks at (the sphere of the planet's radius); at the pole when none does.
	/// </summary>
	public void LandOn(PlanetData planet)
	{
		this.planetData = planet;
		this.warpping = false;
		this.warpState = 0f;
		this.fleetId = 0;
		Vector3 ground = Vector3.up;
		PlanetRaw data = PlanetModelingManager.ModelingPlanetData(planet) ? planet.data : null;
		for (int i = (data != null) ? data.dataLength - 1 : -1; i >= 0; i--)
		{
			if (data.heightData[i] >= planet.realRadius && data.heightData[i] <= planet.realRadius + Player.kLandHeight)
			{
				ground = data.vertices[i];
				break;
			}
		}
		this.transform.localPosition = ground * planet.realRadius;
		this.transform.localRotation = Quaternion.FromToRotation(Vector3.up, ground);
		this.UpdateUPose();
	}

	// On a planet the player's place in the universe follows its place on the planet, which turns and moves.
	private void UpdateUPose()
	{
		if (this.planetData != null)
		{
			this.uPosition = this.planetData.uPosition + (VectorLF3)(this.planetData.runtimeRotation * this.transform.localPosition);
			this.uRotation = this.planetData.runtimeRotation * this.transform.localRotation;
		}
	}

	// The player's place and rotation on its planet, its package and its mecha.
	public void Export(BinaryWriter w)
	{
		w.Write(0);
		w.Write(this.planetData != null);
		Vector3 pos = this.transform.localPosition;
		Quaternion rot = this.transform.localRotation;
		w.Write(pos.x);
		w.Write(pos.y);
		w.Write(pos.z);
		w.Write(rot.x);
		w.Write(rot.y);
		w.Write(rot.z);
		w.Write(rot.w);
		this.package.Export(out byte[] data);
		w.Write(data.Length);
		w.Write(data);
		this.mecha.Export(w);
	}

	// Read after the player landed on its saved planet: it stands where it stood (saved in space, where it landed).
	public void Import(BinaryReader r)
	{
		r.ReadInt32();
		bool onPlanet = r.ReadBoolean();
		Vector3 pos = new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
		Quaternion rot = new Quaternion(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
		if (onPlanet)
		{
			this.transform.localPosition = pos;
			this.transform.localRotation = rot;
			this.UpdateUPose();
		}
		this.package.Import(r.ReadBytes(r.ReadInt32()), out int gridCount);
		this.mecha.Import(r);
	}

	public void GameTick(long time)
	{
		this.UpdateUPose();
		this.mecha.GameTick(time, 1f / 60f);
		if (this.controller != null)
		{
			// The controller's tick: the trackers, the inspection's input, the actions' input and ticks (the moves,
			// building) and a change of the movement state, on which the camera target it locks comes back.
			this.controller.GameTick(time);
			this.controller.ResetCameraTarget();
		}
	}

	// The player's object carries its controller, and the controller the player's actions (navigation, the
	// moves, building, inspection, planting). The object stays inactive: the controller's own frame messages need the game camera,
	// which the running program lacks; the player's tick runs the controller's.
	private void CreateController()
	{
		this.gameObject = new GameObject("Player");
		this.gameObject.SetActive(false);
		this.gameObject.transform.SetParent(GameScene.scene ? GameScene.scene.transform : null, false);
		this.controller = this.gameObject.AddComponent<PlayerController>();
		this.controller.player = this;
		this.controller.gameData = this.gameData;
		this.controller.mecha = this.mecha;
		this.controller.actionNavi = new PlayerAction_Navigate();
		this.controller.actionWalk = new PlayerMove_Walk();
		this.controller.actionDrift = new PlayerMove_Drift();
		this.controller.actionFly = new PlayerMove_Fly();
		this.controller.actionSail = new PlayerMove_Sail();
		this.controller.actionBuild = new PlayerAction_Build();
		this.controller.actionInspect = new PlayerAction_Inspect();
		this.controller.actionPlant = new PlayerAction_Plant();
		this.controller.actions = new PlayerAction[] { this.controller.actionNavi, this.controller.actionWalk, this.controller.actionDrift, this.controller.actionFly, this.controller.actionSail, this.controller.actionBuild, this.controller.actionInspect, this.controller.actionPlant };
		// The player's command state holds the cutscene manager through which the cutscenes move the player.
		this.controller.cmd.cutsceneManager = new GSCutsceneManager();
		// The trackers lie beside the player's object, in the frame its place is in (the camera's target follows one).
		this.controller.posTracker = new GameObject("posTracker").transform;
		this.controller.posTracker.SetParent(this.gameObject.transform.parent, false);
		this.controller.velTracker = new GameObject("velTracker").transform;
		this.controller.velTracker.SetParent(this.gameObject.transform.parent, false);
		this.controller.rigid = this.gameObject.AddComponent<Rigidbody>();
		this.controller.model = new GameObject("model").transform;
		this.controller.model.SetParent(this.gameObject.transform, false);
		foreach (PlayerAction action in this.controller.actions)
		{
			action.Init(this);
		}
		this.CreateEffects();
	}

	// The mecha's effects and sounds, on an object of their own that runs each frame (the player object stays
	// inactive): the effect (engines, sail and warp, from the prefab Player/PlayerEffect), the footsteps (their
	// sounds from Player/PlayerFootsteps) and the audio. The animator's object stays inactive like the player
	// object: its own frame messages animate clips and bones the program lacks; the effect sets its parameters.
	public PlayerEffect effect;

	public PlayerAudio audio;

	private void CreateEffects()
	{
		GameObject prefab = Resources.Load<GameObject>("Player/PlayerEffect");
		prefab.GetComponent<PlayerEffect>().animator.gameObject.SetActive(false);
		GameObject effects = Object.Instantiate<GameObject>(prefab);
		this.effect = effects.GetComponent<PlayerEffect>();
		this.effect.player = this;
		this.effect.animator.player = this;
		this.effect.animator.controller = this.controller;
		PlayerFootsteps footsteps = effects.AddComponent<PlayerFootsteps>();
		footsteps.player = this;
		footsteps.animator = this.effect.animator;
		footsteps.lFootDummy = new GameObject("lFootDummy").transform;
		footsteps.rFootDummy = new GameObject("rFootDummy").transform;
		footsteps.lFootDummy.SetParent(effects.transform, false);
		footsteps.rFootDummy.SetParent(effects.transform, false);
		JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("Player/PlayerFootsteps").text, footsteps);
		this.audio = effects.AddComponent<PlayerAudio>();
		this.audio.player = this;
		this.audio.controller = this.controller;
		this.audio.footsteps = footsteps;
	}

	public void SetArmModelDirty()
	{
		this.armModelDirty = true;
	}

	public void SetSandCount(long newSandCount)
	{
		this.sandCount = (newSandCount < 0L) ? 0L : newSandCount;
	}

	/// <summary>
	/// Puts the items into the package; gives the count that found room. With throwTrash the others go to the trash.
	/// </summary>
	public int TryAddItemToPackage(int itemId, int count, int inc, bool throwTrash, int objId = 0, bool playerInteraction = false)
	{
		int remainInc;
		int added = this.package.AddItem(itemId, count, inc, out remainInc);
		if (throwTrash && added < count && GameMain.data != null)
		{
			GameMain.data.trashSystem.AddTrash(itemId, count - added, remainInc);
		}
		return added;
	}

	// The item the player holds in hand (to build with; 0: none), its count and its proliferation points.
	public int inhandItemId;

	public int inhandItemCount;

	public int inhandItemInc;

	// Where the item in hand was taken from.
	public int inhandSource;

	public void SetHandItem(int itemId, int count, int source)
	{
		this.inhandItemId = itemId;
		this.inhandItemCount = count;
		this.inhandSource = source;
	}

	// The factory of the planet the player stands on, null where it has none.
	public PlanetFactory factory
	{
		get
		{
			return (this.planetData != null) ? this.planetData.factory : null;
		}
	}

	public void SetHandItems(int itemId, int count, int inc = 0)
	{
		this.inhandItemId = itemId;
		this.inhandItemCount = count;
		this.inhandItemInc = inc;
	}

	/// <summary>
	/// The items the inserter (of the building protoId) still holds are put in the package, as many as find room;
	/// its item id stays, for the tip that names it.
	/// </summary>
	public void PackageUnloadInserter(int protoId, ref InserterComponent inserter)
	{
		if (inserter.stackCount <= 0 || inserter.itemId <= 0)
		{
			return;
		}
		int added = this.TryAddItemToPackage(inserter.itemId, inserter.stackCount, 0, true, inserter.entityId, true);
		inserter.stackCount -= added;
		inserter.itemCount = (short)(inserter.stackCount > 0 ? inserter.itemCount : 0);
	}

	// The parameters of the mecha's animation this frame (the effect has the animator set them).
	public PlayerAnimationData animationData;

	// The player's rotation in the scene (its object's).
	public Quaternion rotation
	{
		get
		{
			return this.transform.rotation;
		}
	}

	// While the planet system is stopped (the player held in place), where the player was and the last valid
	// ground normal and actor position then.
	public bool planetSystemStopped;

	public VectorLF3 _uPositionWhilePlanetSystemStopped;

	public VectorLF3 _lastValidGroundNormalWhilePlanetSystemStopped;

	public VectorLF3 _lastValidActorPosition;

	// The strength of the field that inhibits the mecha's jumps where it stands (0: none).
	public float inhibitorJumpField;

	// The target the player's skills hold, and the skills of the player's space sector.
	public TargetStruct skillTarget;

	public SkillSystem skillSystem
	{
		get
		{
			return this.gameData.spaceSector.skillSystem;
		}
	}

	// The charge of the sail's boost (0 to 1) and the state of the warp's boost.
	public float sailBoostCharge;

	public int warpBoostState;

	// The wind where the player stands.
	public WindCtxMemo windCtxMemo;

	// The mecha's forge is making something.
	public bool IsAssemble => this.mecha.forge.tasks.Count > 0;

	// The farthest the mecha may travel.
	public float tripRangeMax;

	public void SetInhandItemId(int itemId)
	{
		this.inhandItemId = itemId;
	}

	public void SetInhandItemCountAndInc(int count, int inc)
	{
		this.inhandItemCount = count;
		this.inhandItemInc = inc;
	}

	// The items in hand go back into the package (the hand empties).
	public void UseHandItems(bool toPackage)
	{
		if (this.inhandItemId > 0 && this.inhandItemCount > 0 && toPackage)
		{
			this.TryAddItemToPackage(this.inhandItemId, this.inhandItemCount, this.inhandItemInc, false, 0, false);
		}
		this.SetHandItems(0, 0, 0);
	}

	// Takes the items from the package if it holds them all: whether it did.
	public bool TryTakeTargetItemFromPackage(int itemId, int count, out int inc)
	{
		inc = 0;
		if (this.package.GetItemCount(itemId) < count)
		{
			return false;
		}
		this.package.TakeItem(itemId, count, out inc);
		return true;
	}
}
