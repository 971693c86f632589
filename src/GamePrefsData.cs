/*
 * Keeps two layers of settings. GameOption carries the global options: SetDefault fills each group
 * with its default, LoadGlobal lays the contents of options.xml in the root path over those
 * defaults, and SaveGlobal writes them back, both by reflection over the struct's public fields.
 * GamePrefsData carries the preferences stored inside one save: Init makes its collections,
 * SetForNewGame or Import fills them, Restore applies the planet names to the loaded galaxy, and
 * Export writes them in the order Import reads. Init has to run before SetForNewGame or Import,
 * which clear the collections it creates.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// A value struct: a copy shares the key arrays with the original, since overrideKeys and
/// overrideKeysChanged are references.
/// </summary>
public struct GameOption
{
	// The game's clock, as the panels read it.
	public GameTime gameTime => GameMain.gameTime;

	// How much a planted vein holds against its default, set by the sandbox menu's slider.
	public float miningSpeedScale;

	public Resolution resolution;

	public EOptionDisplayMode displayMode;

	public bool vSync;

	public int maxFps;

	public bool imfxMasterToggle;

	public int bloomLevel;

	public bool ssao;

	public int msaa;

	public bool fxaa;

	public int shadowMode;

	public bool terrainShadow;

	public float dof;

	public int nephogram;

	public int cloud;

	public int wreckageLimit;

	public float wreckageNormalizedLifeTime;

	public bool dithering;

	public float audioVolume;

	public float soundVolume;

	public float combatVolume;

	public float alertVolume;

	public float ambientVolume;

	public float musicVolume;

	public float dfAssaultAlertVolume;

	public float mechaAlertVolume;

	public float mechaVolume;

	public float broadcastWarningVolume;

	public int[] broadcastVocalStyles;

	public bool backgroundMute;

	public int autoSaveTime;

	public float camRotSensX;

	public float camRotSensY;

	public float camZoomSens;

	public int buildingWarningMask;

	public bool showTechQueue;

	public bool buildTargetAutoMove;

	public int buildingViewMode;

	public int uiLayoutHeight;

	public bool showDemolishContainerQuery;

	public bool milkyWayActivated;

	public EUploadDataToMilkyWay dataUploadToMilkyWay;

	public bool backgroundPause;

	public int threadCount;

	public bool parallelFrameworkEnabled;

	public int parallelThreadCount;

	public ThreadAffinityStrategy threadAffinityStrategy;

	public BarrierWaitingStrategy threadBarrierStrategy;

	public ThreadAffinityMask customMainThreadAffinityMask;

	public ThreadAffinityMask[] customWorkerThreadAffinityMasks;

	/// <summary>
	/// One entry per row of CombineKeyTable.Table, at the same index; null until InitKeys runs and
	/// again after FreeKeys.
	/// </summary>
	public CombineKey[] overrideKeys;

	/// <summary>
	/// Parallel to overrideKeys: true marks an entry the player rebound, and only those entries are
	/// written by ExportXML.
	/// </summary>
	public bool[] overrideKeysChanged;

	public int languageLCID;

	public int tipLevel;

	public bool advisorTips;

	public bool openCg;

	/// <summary>
	/// Set by LoadGlobal: true when no options.xml existed, so the options in use are the defaults
	/// alone.
	/// </summary>
	public static bool newlyCreated;

	/// <summary>
	/// Written as the version element of options.xml; ImportXML finds no field of that name and
	/// skips it.
	/// </summary>
	public const int CURR_VERSION = 6;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDefault()
	{
		// The key bindings, miningSpeedScale and the thread affinity fields are not touched here,
		// so they keep what they held.
		this.SetDefaultGraphic();
		this.SetDefaultAudio();
		this.SetDefaultGameplay();
		this.SetDefaultMisc();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDefaultGraphic()
	{
		// The resolution the screen reports at the time of the call, not a fixed size.
		this.resolution = Screen.currentResolution;
		this.displayMode = EOptionDisplayMode.BorderlessFullScreenWithCursorConfined;
		this.vSync = true;
		this.maxFps = 60;
		this.imfxMasterToggle = true;
		this.bloomLevel = 1;
		this.ssao = true;
		this.msaa = 0;
		this.fxaa = true;
		this.shadowMode = 1;
		this.terrainShadow = true;
		this.dof = 0f;
		this.nephogram = 1;
		this.cloud = 1;
		this.wreckageLimit = 1000;
		this.wreckageNormalizedLifeTime = 1f;
		this.dithering = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDefaultAudio()
	{
		this.audioVolume = 1f;
		this.soundVolume = 1f;
		this.combatVolume = 1f;
		this.alertVolume = 1f;
		this.ambientVolume = 1f;
		this.musicVolume = 1f;
		this.dfAssaultAlertVolume = 1f;
		this.mechaAlertVolume = 1f;
		this.mechaVolume = 1f;
		this.broadcastWarningVolume = 1f;
		this.broadcastVocalStyles = new int[0];
		this.backgroundMute = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDefaultGameplay()
	{
		// The game saves itself every five minutes.
		this.autoSaveTime = 300;
		this.camRotSensX = 1f;
		this.camRotSensY = 1f;
		this.camZoomSens = 1f;
		// -1 has every bit of the mask set.
		this.buildingWarningMask = -1;
		this.showTechQueue = true;
		this.buildTargetAutoMove = true;
		this.buildingViewMode = 0;
		this.uiLayoutHeight = 900;
		this.showDemolishContainerQuery = true;
		this.milkyWayActivated = false;
		this.dataUploadToMilkyWay = EUploadDataToMilkyWay.Normal;
		this.backgroundPause = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InitKeys()
	{
		// Both arrays take the table's length, so an id from the table indexes them directly.
		this.overrideKeys = new CombineKey[CombineKeyTable.Table.Length];
		this.overrideKeysChanged = new bool[CombineKeyTable.Table.Length];
		this.SetDefaultKeys();
		// Raised here and lowered in FreeKeys, so it is true exactly while the override arrays are
		// allocated.
		BuiltInKeys.overrided = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FreeKeys()
	{
		this.overrideKeys = null;
		this.overrideKeysChanged = null;
		BuiltInKeys.overrided = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDefaultKeys()
	{
		// Needs InitKeys first, as the arrays are null otherwise; every entry goes back to the
		// table's key and loses its changed mark.
		for (int i = 0; i < this.overrideKeys.Length; i++)
		{
			this.overrideKeys[i] = CombineKeyTable.Table[i].key;
			this.overrideKeysChanged[i] = false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDefaultMisc()
	{
		// Both thread counts start at the number of logical processors; on an 8-processor machine
		// both are 8.
		this.threadCount = System.Environment.ProcessorCount;
		this.parallelFrameworkEnabled = true;
		this.parallelThreadCount = System.Environment.ProcessorCount;
		this.languageLCID = 0;
		this.tipLevel = 1;
		this.advisorTips = true;
		this.openCg = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ImportXML(string xmlPath)
	{
		// Each element under the root sets the field of its name; a field the file lacks keeps its value.
		System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
		doc.Load(xmlPath);
		// FieldInfo.SetValue on a struct only takes effect on a boxed copy; setting on this
		// directly would change a temporary box and be lost, so the values go into boxed and are
		// unboxed back after the loop.
		object boxed = this;
		foreach (System.Xml.XmlNode node in doc.DocumentElement.ChildNodes)
		{
			System.Reflection.FieldInfo field = typeof(GameOption).GetField(node.Name);
			// Names with no public field, such as version, are skipped; resolution and the arrays
			// are fields but neither enum nor primitive, so the checks below pass over them and
			// they are read separately.
			if (field == null || field.IsStatic)
			{
				continue;
			}
			if (field.FieldType.IsEnum)
			{
				// Enums are stored by name, the form Convert.ToString gives them in ExportXML, so
				// Enum.Parse turns the text back.
				field.SetValue(boxed, System.Enum.Parse(field.FieldType, node.InnerText));
			}
			else if (field.FieldType.IsPrimitive)
			{
				// The invariant culture matches ExportXML, so 0.5 is read back as 0.5 whatever the
				// system's decimal separator.
				field.SetValue(boxed, System.Convert.ChangeType(node.InnerText, field.FieldType, System.Globalization.CultureInfo.InvariantCulture));
			}
		}
		// Until this line this still holds the values from before the loop.
		this = (GameOption)boxed;
		System.Xml.XmlNode res = doc.DocumentElement["resolution"];
		if (res != null)
		{
			// Set after the boxed copy is written back; set before it, the unboxing would
			// overwrite them.
			this.resolution.width = int.Parse(res["width"].InnerText);
			this.resolution.height = int.Parse(res["height"].InnerText);
		}
		// The keys rebound in the options; the others keep their defaults.
		System.Xml.XmlNode keys = doc.DocumentElement["overrideKeys"];
		if (keys != null)
		{
			// InitKeys first resets every binding to the table's default, so the file need list
			// only the rebound keys.
			this.InitKeys();
			foreach (System.Xml.XmlNode key in keys.ChildNodes)
			{
				int id = int.Parse(key.Attributes["id"].Value);
				// The action comes from the table row, not from the file; an id outside the
				// table's range throws.
				this.overrideKeys[id] = new CombineKey(int.Parse(key.Attributes["keyCode"].Value), byte.Parse(key.Attributes["modifier"].Value), CombineKeyTable.Table[id].key.action, bool.Parse(key.Attributes["noneKey"].Value));
				this.overrideKeysChanged[id] = true;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ExportXML(System.Xml.XmlWriter w)
	{
		// Written apart from the loop below, which skips Resolution because it is neither enum nor
		// primitive.
		w.WriteStartElement("resolution");
		w.WriteElementString("width", this.resolution.width.ToString());
		w.WriteElementString("height", this.resolution.height.ToString());
		w.WriteEndElement();
		// GetFields without binding flags gives the public fields, static ones included, hence the
		// IsStatic test; properties such as gameTime are not fields and are never written.
		foreach (System.Reflection.FieldInfo field in typeof(GameOption).GetFields())
		{
			if (!field.IsStatic && (field.FieldType.IsEnum || field.FieldType.IsPrimitive))
			{
				// Enums come out as their names and numbers in the invariant culture, the forms
				// ImportXML parses back.
				w.WriteElementString(field.Name, System.Convert.ToString(field.GetValue(this), System.Globalization.CultureInfo.InvariantCulture));
			}
		}
		// Nothing is written while the keys are freed; ImportXML then leaves the key arrays as
		// they were.
		if (this.overrideKeys != null)
		{
			w.WriteStartElement("overrideKeys");
			for (int i = 0; i < this.overrideKeys.Length; i++)
			{
				// Only rebound keys go out; an unchanged binding comes back from the table on
				// import.
				if (this.overrideKeysChanged[i])
				{
					w.WriteStartElement("key");
					w.WriteAttributeString("id", i.ToString());
					w.WriteAttributeString("keyCode", this.overrideKeys[i].keyCode.ToString());
					w.WriteAttributeString("modifier", this.overrideKeys[i].modifier.ToString());
					w.WriteAttributeString("noneKey", this.overrideKeys[i].noneKey.ToString());
					w.WriteEndElement();
				}
			}
			w.WriteEndElement();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadGlobal()
	{
		// Defaults first, so any field options.xml lacks keeps its default.
		this.SetDefault();
		string path = Path.Combine(GameConfig.gameConfig.rootPath, "options.xml");
		GameOption.newlyCreated = !File.Exists(path);
		if (!GameOption.newlyCreated)
		{
			this.ImportXML(path);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveGlobal()
	{
		using (System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(Path.Combine(GameConfig.gameConfig.rootPath, "options.xml")))
		{
			// The root element's name is not checked on import: ImportXML walks the children of
			// whatever the document element is.
			w.WriteStartElement("GameOption");
			w.WriteElementString("version", GameOption.CURR_VERSION.ToString());
			this.ExportXML(w);
			w.WriteEndElement();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Apply()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void EnsureSafeOption(CpuTopology cpuTopology)
	{
		throw null;
	}
}

public class GamePrefsData
{
	public GameData gameData;

	public VectorLF3 cameraUPos;

	public Quaternion cameraURot;

	public int reformBrushSize;

	public int reformBrushType;

	public int reformBrushDecalType;

	public int reformBrushColor;

	public bool reformBuryVeins;

	public Dictionary<int, int> replicatorMultipliers;

	public HashSet<int> tutorialShowing;

	/// <summary>
	/// Planet id to the name the player gave it; Restore applies each pair to the galaxy's planet
	/// of that id.
	/// </summary>
	public Dictionary<int, string> astroNameOverride;

	public Dictionary<int, int> pickFilters;

	public HashSet<int> enemyDropBans;

	public HashSet<int> trackedEnemyClusters;

	public bool detailPower;

	public bool detailVein;

	public bool detailSpaceGuide;

	public bool detailDefense;

	public bool detailSign;

	public bool detailIcon;

	public bool detailLight;

	public bool detailHpBar;

	public int upgradeLevel;

	public int upgradeCursorType;

	public int upgradeCursorSize;

	public bool upgradeFilterFacility;

	public bool upgradeFilterBelt;

	public bool upgradeFilterInserter;

	public int dismantleCursorType;

	public int dismantleCursorSize;

	public bool dismantleFilterFacility;

	public bool dismantleFilterBelt;

	public bool dismantleFilterInserter;

	public bool blueprintSelectReform;

	public bool blueprintSelectUndecalReforms;

	public bool blueprintReformPartialPaste;

	public bool blueprintReformFillOnly;

	public bool blueprintSaveReform;

	public bool blueprintQuickPaste;

	public bool blueprintUseReforms;

	public bool blueprintUsePalette;

	public bool blueprintAutoBuryBase;

	public bool dysonSphereHideFarSideInEditor;

	public bool dysonSphereHideRocketBodies;

	public bool techTreeShowProperty;

	public int turretBurstMode;

	public int fastBuildBatchSize;

	public bool instantDismantle;

	public bool sandboxIsDirectlyObtain;

	public bool sandboxDirectlyObtainIsStack;

	/// <summary>
	/// Kept as one value; Save/LoadUIControlPanelWindowPrefs write and read its fields one by one.
	/// </summary>
	public ControlPanelFilter uiControlPanelFilter;

	public HashSet<int> uiControlPanelAstroExpands;

	public long uiControlPanelInterstellarPairing;

	public long uiControlPanelIntraplanetaryPairing;

	public int uiControlPanelIntraplanetaryPairingPlanetId;

	public long uiControlPanelDispenserPairing;

	public int uiControlPanelDispenserPairingPlanetId;

	public int dfMonitorDisplayMode;

	public EUIGoalPanelState uiGoalPanelState;

	public HashSet<int> markerSelectedColor;

	public bool autoOpenDashboardOnAddStatPlan;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(GameData _gameData)
	{
		// Every collection is new and empty; SetForNewGame and Import clear them and would throw
		// on a null one if Init had not run.
		this.gameData = _gameData;
		this.replicatorMultipliers = new Dictionary<int, int>();
		this.tutorialShowing = new HashSet<int>();
		this.astroNameOverride = new Dictionary<int, string>();
		this.pickFilters = new Dictionary<int, int>();
		this.enemyDropBans = new HashSet<int>();
		this.trackedEnemyClusters = new HashSet<int>();
		this.uiControlPanelAstroExpands = new HashSet<int>();
		this.markerSelectedColor = new HashSet<int>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		// After Free, SetForNewGame, Import, Export and Restore need Init again, as each of them
		// uses the collections.
		this.replicatorMultipliers = null;
		this.tutorialShowing = null;
		this.astroNameOverride = null;
		this.pickFilters = null;
		this.enemyDropBans = null;
		this.trackedEnemyClusters = null;
		this.uiControlPanelAstroExpands = null;
		this.markerSelectedColor = null;
		this.gameData = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetForNewGame()
	{
		// The blueprint, Dyson sphere, tech tree, sandbox and turret settings, the dashboard flag,
		// the control panel filter and the goal panel state are not set here and keep whatever
		// they held.
		this.cameraUPos = VectorLF3.zero;
		this.cameraURot = Quaternion.identity;
		this.reformBrushSize = 1;
		this.reformBrushType = 1;
		this.reformBrushDecalType = 0;
		this.reformBrushColor = 0;
		this.reformBuryVeins = false;
		// Cleared in place, so each collection keeps its identity from one game to the next.
		this.replicatorMultipliers.Clear();
		this.tutorialShowing.Clear();
		this.astroNameOverride.Clear();
		this.pickFilters.Clear();
		this.enemyDropBans.Clear();
		this.trackedEnemyClusters.Clear();
		this.uiControlPanelAstroExpands.Clear();
		this.markerSelectedColor.Clear();
		this.detailPower = true;
		this.detailVein = true;
		this.detailSpaceGuide = true;
		this.detailDefense = true;
		this.detailSign = true;
		this.detailIcon = true;
		this.detailLight = true;
		this.detailHpBar = true;
		this.upgradeLevel = 0;
		this.upgradeCursorType = 0;
		this.upgradeCursorSize = 1;
		this.upgradeFilterFacility = true;
		this.upgradeFilterBelt = true;
		this.upgradeFilterInserter = true;
		this.dismantleCursorType = 0;
		this.dismantleCursorSize = 1;
		this.dismantleFilterFacility = true;
		this.dismantleFilterBelt = true;
		this.dismantleFilterInserter = true;
		this.fastBuildBatchSize = 1;
		this.instantDismantle = false;
		this.uiControlPanelInterstellarPairing = 0L;
		this.uiControlPanelIntraplanetaryPairing = 0L;
		this.uiControlPanelIntraplanetaryPairingPlanetId = 0;
		this.uiControlPanelDispenserPairing = 0L;
		this.uiControlPanelDispenserPairingPlanetId = 0;
		this.dfMonitorDisplayMode = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Collect()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CollectComplete()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void EarlyRestore()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Restore()
	{
		// The planets take the names they were given in the game.
		foreach (KeyValuePair<int, string> pair in this.astroNameOverride)
		{
			// Ids with no planet in this galaxy are passed over, and their names stay in the
			// dictionary.
			PlanetData planet = this.gameData.galaxy.PlanetById(pair.Key);
			if (planet != null)
			{
				planet.overrideName = pair.Value;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateRestore()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		// A format version number; Import reads and discards it, so everything after it has to
		// match field for field.
		w.Write(1);
		w.Write(this.cameraUPos.x);
		w.Write(this.cameraUPos.y);
		w.Write(this.cameraUPos.z);
		w.Write(this.cameraURot.x);
		w.Write(this.cameraURot.y);
		w.Write(this.cameraURot.z);
		w.Write(this.cameraURot.w);
		w.Write(this.reformBrushSize);
		w.Write(this.reformBrushType);
		w.Write(this.reformBrushDecalType);
		w.Write(this.reformBrushColor);
		w.Write(this.reformBuryVeins);
		this.SaveReplicatorMultipliers(w);
		this.SaveTutorialShowing(w);
		this.SaveAstroNames(w);
		this.SavePickFilters(w);
		this.SaveEnemyDropBans(w);
		this.SaveTrackedEnemyClusters(w);
		// The order of this array is the format: Import assigns flags[0] to flags[29] back in
		// exactly this order, so a new flag goes at the end in both places.
		bool[] flags = new bool[]
		{
			this.detailPower, this.detailVein, this.detailSpaceGuide, this.detailDefense, this.detailSign, this.detailIcon,
			this.detailLight, this.detailHpBar, this.upgradeFilterFacility, this.upgradeFilterBelt, this.upgradeFilterInserter,
			this.dismantleFilterFacility, this.dismantleFilterBelt, this.dismantleFilterInserter, this.blueprintSelectReform,
			this.blueprintSelectUndecalReforms, this.blueprintReformPartialPaste, this.blueprintReformFillOnly,
			this.blueprintSaveReform, this.blueprintQuickPaste, this.blueprintUseReforms, this.blueprintUsePalette,
			this.blueprintAutoBuryBase, this.dysonSphereHideFarSideInEditor, this.dysonSphereHideRocketBodies,
			this.techTreeShowProperty, this.instantDismantle, this.sandboxIsDirectlyObtain, this.sandboxDirectlyObtainIsStack,
			this.autoOpenDashboardOnAddStatPlan
		};
		// The count goes first so the reader knows how many booleans follow, 30 here.
		w.Write(flags.Length);
		for (int i = 0; i < flags.Length; i++)
		{
			w.Write(flags[i]);
		}
		w.Write(this.upgradeLevel);
		w.Write(this.upgradeCursorType);
		w.Write(this.upgradeCursorSize);
		w.Write(this.dismantleCursorType);
		w.Write(this.dismantleCursorSize);
		w.Write(this.turretBurstMode);
		w.Write(this.fastBuildBatchSize);
		this.SaveUIControlPanelWindowPrefs(w);
		w.Write(this.dfMonitorDisplayMode);
		w.Write((int)this.uiGoalPanelState);
		this.SaveMarkerPrefs(w);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		// Read only to move past the version number.
		r.ReadInt32();
		// C# evaluates arguments left to right, so the reads fill x, y, z (and for the rotation x,
		// y, z, w) in the order Export wrote them.
		this.cameraUPos = new VectorLF3(r.ReadDouble(), r.ReadDouble(), r.ReadDouble());
		this.cameraURot = new Quaternion(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
		this.reformBrushSize = r.ReadInt32();
		this.reformBrushType = r.ReadInt32();
		this.reformBrushDecalType = r.ReadInt32();
		this.reformBrushColor = r.ReadInt32();
		this.reformBuryVeins = r.ReadBoolean();
		this.LoadReplicatorMultipliers(r);
		this.LoadTutorialShowing(r);
		this.LoadAstroNames(r);
		this.LoadPickFilters(r);
		this.LoadEnemyDropBans(r);
		this.LoadTrackedEnemyClusters(r);
		// Indices 0 to 29 are read below, so the stored count must be at least 30; flags past that
		// are read and left unused.
		bool[] flags = new bool[r.ReadInt32()];
		for (int i = 0; i < flags.Length; i++)
		{
			flags[i] = r.ReadBoolean();
		}
		this.detailPower = flags[0];
		this.detailVein = flags[1];
		this.detailSpaceGuide = flags[2];
		this.detailDefense = flags[3];
		this.detailSign = flags[4];
		this.detailIcon = flags[5];
		this.detailLight = flags[6];
		this.detailHpBar = flags[7];
		this.upgradeFilterFacility = flags[8];
		this.upgradeFilterBelt = flags[9];
		this.upgradeFilterInserter = flags[10];
		this.dismantleFilterFacility = flags[11];
		this.dismantleFilterBelt = flags[12];
		this.dismantleFilterInserter = flags[13];
		this.blueprintSelectReform = flags[14];
		this.blueprintSelectUndecalReforms = flags[15];
		this.blueprintReformPartialPaste = flags[16];
		this.blueprintReformFillOnly = flags[17];
		this.blueprintSaveReform = flags[18];
		this.blueprintQuickPaste = flags[19];
		this.blueprintUseReforms = flags[20];
		this.blueprintUsePalette = flags[21];
		this.blueprintAutoBuryBase = flags[22];
		this.dysonSphereHideFarSideInEditor = flags[23];
		this.dysonSphereHideRocketBodies = flags[24];
		this.techTreeShowProperty = flags[25];
		this.instantDismantle = flags[26];
		this.sandboxIsDirectlyObtain = flags[27];
		this.sandboxDirectlyObtainIsStack = flags[28];
		this.autoOpenDashboardOnAddStatPlan = flags[29];
		this.upgradeLevel = r.ReadInt32();
		this.upgradeCursorType = r.ReadInt32();
		this.upgradeCursorSize = r.ReadInt32();
		this.dismantleCursorType = r.ReadInt32();
		this.dismantleCursorSize = r.ReadInt32();
		this.turretBurstMode = r.ReadInt32();
		this.fastBuildBatchSize = r.ReadInt32();
		this.LoadUIControlPanelWindowPrefs(r);
		this.dfMonitorDisplayMode = r.ReadInt32();
		this.uiGoalPanelState = (EUIGoalPanelState)r.ReadInt32();
		this.LoadMarkerPrefs(r);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveUIControlPanelWindowPrefs(BinaryWriter w)
	{
		ControlPanelFilter f = this.uiControlPanelFilter;
		w.Write((int)f.typeFilter);
		w.Write(f.astroFilter);
		// -1 stands for a null item filter and 0 for an empty one, so Load rebuilds the same case.
		w.Write((f.itemsFilter != null) ? f.itemsFilter.Length : -1);
		for (int i = 0; f.itemsFilter != null && i < f.itemsFilter.Length; i++)
		{
			w.Write(f.itemsFilter[i]);
		}
		// BinaryWriter cannot write a null string, so null goes out as empty; Load then gives an
		// empty string, not null.
		w.Write(f.tagFilter ?? string.Empty);
		w.Write(f.stateFilter);
		w.Write(f.searchFilter ?? string.Empty);
		w.Write((int)f.sortMethod);
		GamePrefsData.SaveIntSet(w, this.uiControlPanelAstroExpands);
		w.Write(this.uiControlPanelInterstellarPairing);
		w.Write(this.uiControlPanelIntraplanetaryPairing);
		w.Write(this.uiControlPanelIntraplanetaryPairingPlanetId);
		w.Write(this.uiControlPanelDispenserPairing);
		w.Write(this.uiControlPanelDispenserPairingPlanetId);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadUIControlPanelWindowPrefs(BinaryReader r)
	{
		// Built from default and assigned as a whole once every stored field is read.
		ControlPanelFilter f = default(ControlPanelFilter);
		f.typeFilter = (ControlPanelFilter.EEntryFilter)r.ReadInt32();
		f.astroFilter = r.ReadInt32();
		int count = r.ReadInt32();
		// A negative count gives null and skips the loop; 0 gives an empty array.
		f.itemsFilter = (count >= 0) ? new int[count] : null;
		for (int i = 0; i < count; i++)
		{
			f.itemsFilter[i] = r.ReadInt32();
		}
		f.tagFilter = r.ReadString();
		f.stateFilter = r.ReadInt32();
		f.searchFilter = r.ReadString();
		f.sortMethod = (ControlPanelFilter.ESortMethod)r.ReadInt32();
		this.uiControlPanelFilter = f;
		GamePrefsData.LoadIntSet(r, this.uiControlPanelAstroExpands);
		this.uiControlPanelInterstellarPairing = r.ReadInt64();
		this.uiControlPanelIntraplanetaryPairing = r.ReadInt64();
		this.uiControlPanelIntraplanetaryPairingPlanetId = r.ReadInt32();
		this.uiControlPanelDispenserPairing = r.ReadInt64();
		this.uiControlPanelDispenserPairingPlanetId = r.ReadInt32();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveReplicatorMultipliers(BinaryWriter w)
	{
		w.Write(this.replicatorMultipliers.Count);
		foreach (KeyValuePair<int, int> pair in this.replicatorMultipliers)
		{
			w.Write(pair.Key);
			w.Write(pair.Value);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadReplicatorMultipliers(BinaryReader r)
	{
		this.replicatorMultipliers.Clear();
		int count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			int key = r.ReadInt32();
			// The indexer, not Add, so a key stored twice keeps its last value instead of
			// throwing.
			this.replicatorMultipliers[key] = r.ReadInt32();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveTutorialShowing(BinaryWriter w)
	{
		GamePrefsData.SaveIntSet(w, this.tutorialShowing);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadTutorialShowing(BinaryReader r)
	{
		GamePrefsData.LoadIntSet(r, this.tutorialShowing);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveAstroNames(BinaryWriter w)
	{
		w.Write(this.astroNameOverride.Count);
		foreach (KeyValuePair<int, string> pair in this.astroNameOverride)
		{
			w.Write(pair.Key);
			// A null name is stored as an empty string.
			w.Write(pair.Value ?? string.Empty);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadAstroNames(BinaryReader r)
	{
		this.astroNameOverride.Clear();
		int count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			int key = r.ReadInt32();
			this.astroNameOverride[key] = r.ReadString();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SavePickFilters(BinaryWriter w)
	{
		w.Write(this.pickFilters.Count);
		foreach (KeyValuePair<int, int> pair in this.pickFilters)
		{
			w.Write(pair.Key);
			w.Write(pair.Value);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadPickFilters(BinaryReader r)
	{
		this.pickFilters.Clear();
		int count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			int key = r.ReadInt32();
			this.pickFilters[key] = r.ReadInt32();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveEnemyDropBans(BinaryWriter w)
	{
		GamePrefsData.SaveIntSet(w, this.enemyDropBans);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadEnemyDropBans(BinaryReader r)
	{
		GamePrefsData.LoadIntSet(r, this.enemyDropBans);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveTrackedEnemyClusters(BinaryWriter w)
	{
		GamePrefsData.SaveIntSet(w, this.trackedEnemyClusters);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadTrackedEnemyClusters(BinaryReader r)
	{
		GamePrefsData.LoadIntSet(r, this.trackedEnemyClusters);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveMarkerPrefs(BinaryWriter w)
	{
		GamePrefsData.SaveIntSet(w, this.markerSelectedColor);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadMarkerPrefs(BinaryReader r)
	{
		GamePrefsData.LoadIntSet(r, this.markerSelectedColor);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void SaveIntSet(BinaryWriter w, HashSet<int> set)
	{
		// The count first, then the values in the set's enumeration order.
		w.Write(set.Count);
		foreach (int value in set)
		{
			w.Write(value);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void LoadIntSet(BinaryReader r, HashSet<int> set)
	{
		// Cleared first, so a load replaces what the set held; a value stored twice ends up once.
		set.Clear();
		int count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			set.Add(r.ReadInt32());
		}
	}
}
