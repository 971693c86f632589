/*
 * Holds a single movement target and a backup copy of it. OrderTarget sets both, and ArriveTarget
 * either restores the target from the backup or zeroes it. Only the count and the two vectors are
 * saved.
 */
using System.IO;
using UnityEngine;

public partial struct TargetQueue
{
	public void Reset()
	{
		this.count = 0;
		// Unlike Clear, Reset also calls ClearThreat.
		this.ClearThreat();
	}

	public void Clear()
	{
		this.count = 0;
	}

	public void ClearThreat()
	{
		this.targetObject = 0;
		this.threatCarry = 0;
	}

	public void OrderTarget(Vector3 loc, int _targetAstroId)
	{
		this.target = loc;
		this.tar1 = this.target;
		this.targetAstroId = _targetAstroId;
		this.count = 1;
	}

	public void ArriveTarget()
	{
		// With one queued order the target goes back to the tar1 copy; in any other state it
		// becomes zero.
		if (this.count == 1)
		{
			this.target = this.tar1;
			this.count = 0;
			this.targetObject = 0;
			this.threatCarry = 0;
			this.targetAstroId = 0;
			return;
		}
		this.target = Vector3.zero;
		this.count = 0;
		this.targetObject = 0;
		this.threatCarry = 0;
		this.targetAstroId = 0;
	}

	public void Export(BinaryWriter w)
	{
		// Writes one Int32 followed by six floats. The astro id, the target object and the threat
		// value are not saved.
		w.Write(this.count);
		w.Write(this.target.x);
		w.Write(this.target.y);
		w.Write(this.target.z);
		w.Write(this.tar1.x);
		w.Write(this.tar1.y);
		w.Write(this.tar1.z);
	}

	public void Import(BinaryReader r)
	{
		this.count = r.ReadInt32();
		this.target.x = r.ReadSingle();
		this.target.y = r.ReadSingle();
		this.target.z = r.ReadSingle();
		this.tar1.x = r.ReadSingle();
		this.tar1.y = r.ReadSingle();
		this.tar1.z = r.ReadSingle();
		// Import always sets the same value as kPlayerId here, because the astro id is never
		// written.
		this.targetAstroId = 1006632961;
	}

	public int count;

	public Vector3 target;

	public Vector3 tar1;

	public int targetAstroId;

	public int targetObject;

	public int threatCarry;

	public const int kPlayerId = 1006632961;
}
