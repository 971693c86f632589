/*
 * Pooled class for one map marker: ids that locate it, four icons with a layout, a level, a color,
 * a pose and user text.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class MarkerComponent : IPoolElement
{
	public int id;

	public int gid;

	public int astroId;

	public int entityId;

	public int pcId;

	// The prefab of the marker's building.
	public PrefabDesc desc;

	public EMarkerIconLayout iconLayout;

	public int icon0;

	public int icon1;

	public int icon2;

	public int icon3;

	public EMarkerLevel level;

	/// <summary>
	/// A byte here, but an int in MarkerRenderingData.
	/// </summary>
	public byte color;

	public float height;

	public float power;

	public Vector3 pos;

	public Quaternion rot;

	public string name;

	public string tags;

	public string comment;

	/// <summary>
	/// The preset colours that a marker's color byte picks from; the marker window edits this list.
	/// </summary>
	public static Color[] colors = new Color[]
	{
		new Color(1f, 1f, 1f, 1f),
		new Color(0.93f, 0.27f, 0.24f, 1f),
		new Color(0.98f, 0.6f, 0.2f, 1f),
		new Color(0.98f, 0.86f, 0.25f, 1f),
		new Color(0.42f, 0.8f, 0.3f, 1f),
		new Color(0.25f, 0.78f, 0.85f, 1f),
		new Color(0.3f, 0.5f, 0.95f, 1f),
		new Color(0.7f, 0.4f, 0.9f, 1f)
	};

	public int ID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.id;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.id = value;
		}
	}

	/// <summary>
	/// The control panel's view of the marker: the record in its pool (the marker itself), its icon among the
	/// marker icon sprites (nothing sets it yet), its colour index (its color) and the row that shows it.
	/// </summary>
	public MarkerComponent marker
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this;
		}
	}

	public int icon;

	public byte colorIndex
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.color;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.color = value;
		}
	}

	public UIControlPanelMarkerEntry entry;

	// The marker is one of the local planet's digital system.
	public bool isLocal
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			PlanetFactory factory = GameMain.localPlanet?.factory;
			return factory != null && this.id >= 0 && this.id < factory.digitalSystem.markers.cursor && factory.digitalSystem.markers.buffer[this.id] == this;
		}
	}

	// The marker names its entity.
	public bool isValid
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.entityId > 0;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		this.id = 0;
		this.gid = 0;
		this.astroId = 0;
		this.entityId = 0;
		this.pcId = 0;
		this.iconLayout = EMarkerIconLayout.None;
		this.icon0 = 0;
		this.icon1 = 0;
		this.icon2 = 0;
		this.icon3 = 0;
		this.level = EMarkerLevel.Offline;
		this.color = 0;
		this.height = 0f;
		this.power = 0f;
		this.pos = Vector3.zero;
		this.rot = Quaternion.identity;
		this.name = "";
		this.tags = "";
		this.comment = "";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(this.id);
		w.Write(this.gid);
		w.Write(this.astroId);
		w.Write(this.entityId);
		w.Write(this.pcId);
		w.Write((int)this.iconLayout);
		w.Write(this.icon0);
		w.Write(this.icon1);
		w.Write(this.icon2);
		w.Write(this.icon3);
		w.Write((int)this.level);
		w.Write(this.color);
		w.Write(this.height);
		w.Write(this.power);
		w.Write(this.pos.x);
		w.Write(this.pos.y);
		w.Write(this.pos.z);
		w.Write(this.rot.x);
		w.Write(this.rot.y);
		w.Write(this.rot.z);
		w.Write(this.rot.w);
		// BinaryWriter refuses null strings, so an unset text goes out as an empty one.
		w.Write(this.name ?? "");
		w.Write(this.tags ?? "");
		w.Write(this.comment ?? "");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		this.id = r.ReadInt32();
		this.gid = r.ReadInt32();
		this.astroId = r.ReadInt32();
		this.entityId = r.ReadInt32();
		this.pcId = r.ReadInt32();
		this.iconLayout = (EMarkerIconLayout)r.ReadInt32();
		this.icon0 = r.ReadInt32();
		this.icon1 = r.ReadInt32();
		this.icon2 = r.ReadInt32();
		this.icon3 = r.ReadInt32();
		this.level = (EMarkerLevel)r.ReadInt32();
		this.color = r.ReadByte();
		this.height = r.ReadSingle();
		this.power = r.ReadSingle();
		this.pos.x = r.ReadSingle();
		this.pos.y = r.ReadSingle();
		this.pos.z = r.ReadSingle();
		this.rot.x = r.ReadSingle();
		this.rot.y = r.ReadSingle();
		this.rot.z = r.ReadSingle();
		this.rot.w = r.ReadSingle();
		this.name = r.ReadString();
		this.tags = r.ReadString();
		this.comment = r.ReadString();
	}

	/// <summary>
	/// The marker window's parts of the marker: the toggles of its note (bit i set while toggle i + 1 is on),
	/// the toggle and image toggle slots it picked (1-based bits of toggleValue), its thumbnail layout (the
	/// window's codes: 0 or 2 auto, 8 one icon, 6 two icons, 9 four icons) and when its fourth icon shows.
	/// </summary>
	public uint toggleValue;

	public int anyToggle;

	public int imageToggle1;

	public int layoutMode;

	public int icon3VisibleBehavior;

	public int icon3SignalId;

	/// <summary>
	/// The first toggle of the first count whose bit is off; false when all are on.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool FindIndexForAnyToggles(PlanetFactory factory, uint time, G_MarkerIconIdUIntType type, int count, out int result)
	{
		for (int i = 1; i <= count; i++)
		{
			if ((this.toggleValue & (1u << (i - 1))) == 0)
			{
				result = i;
				return true;
			}
		}
		result = 0;
		return false;
	}

	/// <summary>
	/// Turns off the first toggle of the first count that is on.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FreeAnyToggle(PlanetFactory factory, G_MarkerIconIdUIntType type, int count)
	{
		for (int i = 1; i <= count; i++)
		{
			if ((this.toggleValue & (1u << (i - 1))) != 0)
			{
				this.toggleValue &= ~(1u << (i - 1));
				return;
			}
		}
	}

	// The image toggles share the note's toggle bits.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool FindIndexForBitTogglesIntoFmA1(PlanetFactory factory, uint time, G_MarkerIconIdUIntType type, int count, out int result)
	{
		return this.FindIndexForAnyToggles(factory, time, type, count, out result);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FreeBitTogglesBackToFma1(PlanetFactory factory, G_MarkerIconIdUIntType type, int count)
	{
		this.FreeAnyToggle(factory, type, count);
	}
}
