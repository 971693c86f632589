using System.IO;
using UnityEngine;

/// <summary>
/// The growth pattern of a dark fog hive in space; its builders are what the connectors' ticks read.
/// Each builder is one structure of the hive, placed about the hive's center, grown from its parent
/// builder (the core has none) once the matter it needs has reached it. Builders are listed parents first.
/// </summary>
public class GrowthPattern_DFSpace : GrowthPattern
{
	public const int kCorePID = 8111;

	public const int kNodePID = 8112;

	public const int kReplicatorPID = 8114;

	public const int kTurretPID = 8115;

	public const int kConnectorPID = 8116;

	public const int kGammaPID = 8118;

	public const int kRelayPID = 8119;

	public GrowthPattern_DFSpace.Builder[] builders;

	public static GrowthPattern_DFSpace _instance;

	// The pattern every hive grows by, read once from its asset.
	public static GrowthPattern_DFSpace instance
	{
		get
		{
			if (GrowthPattern_DFSpace._instance == null)
			{
				GrowthPattern_DFSpace._instance = new GrowthPattern_DFSpace();
				GrowthPattern_DFSpace._instance.LoadFromAsset("Enemies/dfs-growth-pattern");
			}
			return GrowthPattern_DFSpace._instance;
		}
	}

	public override void Import(BinaryReader r)
	{
		this.builders = new GrowthPattern_DFSpace.Builder[r.ReadInt32()];
		for (int i = 0; i < this.builders.Length; i++)
		{
			this.builders[i].Import(r);
		}
	}

	public override void Export(BinaryWriter w)
	{
		w.Write(this.builders.Length);
		for (int i = 0; i < this.builders.Length; i++)
		{
			this.builders[i].Export(w);
		}
	}

	public struct Builder
	{
		public int protoId;

		public Vector3 pos;

		public Quaternion rot;

		public int parent;

		public int matterNeeded;

		public int matterSpeed;

		// What a hive keeps of it: the matter given so far, and the structure and builder once grown.
		public int matterProvided;

		public int instId;

		public int instBuilderId;

		public void Import(BinaryReader r)
		{
			this.protoId = r.ReadInt32();
			this.pos = new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
			this.rot = new Quaternion(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
			this.parent = r.ReadInt32();
			this.matterNeeded = r.ReadInt32();
			this.matterSpeed = r.ReadInt32();
			this.matterProvided = 0;
			this.instId = 0;
			this.instBuilderId = 0;
		}

		public void Export(BinaryWriter w)
		{
			w.Write(this.protoId);
			w.Write(this.pos.x);
			w.Write(this.pos.y);
			w.Write(this.pos.z);
			w.Write(this.rot.x);
			w.Write(this.rot.y);
			w.Write(this.rot.z);
			w.Write(this.rot.w);
			w.Write(this.parent);
			w.Write(this.matterNeeded);
			w.Write(this.matterSpeed);
		}
	}
}
