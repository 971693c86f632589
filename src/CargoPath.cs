using UnityEngine;

// A path of belts that carries cargo.
public class CargoPath
{
	public int id;

	// The belt the path ends into, and the segment that turns into the output (negative for none).
	public int outputId;

	public int outputDirIndex;

	// The path's segments, the position of each belt along it, and where its cargo slots begin in the traffic's.
	public PathManager.BeltSegment[] beltSegments;

	public Vector3[] pointPos;

	public int bufferStart;

	public ArrayPointer<PathManager.BeltSegment> GetBeltSegments()
	{
		return new ArrayPointer<PathManager.BeltSegment>(this.beltSegments, 0, this.beltSegments.Length);
	}

	public int GetBeltSegmentIndex(int segmentIndex)
	{
		return this.beltSegments[segmentIndex].beltIndex;
	}

	// A belt given as path id * 1000 + belt index, as the index of its cargo slot in the traffic.
	public int CastGlobalBeltIndexToEvenlyLocalIndex(int globalIndex)
	{
		return this.bufferStart + globalIndex % 1000;
	}

	// The position of a cargo slot of the path, counted from the path's end when reversed.
	public Vector3 Evaluate(int index, bool reversed)
	{
		int i = index - this.bufferStart;
		return this.pointPos[reversed ? (this.pointPos.Length - 1 - i) : i];
	}
}
