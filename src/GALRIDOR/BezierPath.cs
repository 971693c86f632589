/*
 * Moves along a smooth curve through WayPoints by distance rather than by curve parameter. Each
 * pair of neighbouring waypoints is one cubic Bezier segment whose inner controls come from the
 * waypoints on either side, so the curve passes through every waypoint. A lazily built table of
 * summed chord lengths, sampled samplesPerSegment times per segment, turns a distance into a
 * parameter by binary search. GetPoint and GetDirection evaluate at that parameter, and
 * GetPathPosition maps a 0..1 fraction onto the whole length.
 */
using UnityEngine;

namespace GALRIDOR
{
	public class BezierPath : MonoBehaviour
	{
		public Vector3[] WayPoints = new Vector3[0];

		public float duration = 1f;

		public int samplesPerSegment = 32;

		private float[] lengthTable;

		private Vector3[] tableSource;

		public int segmentCount
		{
			get
			{
				// Fewer than two waypoints give no segment; N waypoints give N-1.
				return (this.WayPoints == null || this.WayPoints.Length < 2) ? 0 : this.WayPoints.Length - 1;
			}
		}

		public float GetPathDuration()
		{
			return this.duration;
		}

		public Vector3 GetPathPosition(float t)
		{
			return this.GetPoint(Mathf.Clamp01(t) * this.GetLength());
		}

		public float GetLength()
		{
			this.BuildLengthTable();
			return this.lengthTable.Length == 0 ? 0f : this.lengthTable[this.lengthTable.Length - 1];
		}

		public Vector3 GetPoint(float distance)
		{
			if (this.WayPoints == null || this.WayPoints.Length == 0)
			{
				return Vector3.zero;
			}
			if (this.WayPoints.Length == 1)
			{
				return this.WayPoints[0];
			}
			return this.Evaluate(this.DistanceToParam(distance));
		}

		public Vector3 GetDirection(float distance)
		{
			if (this.segmentCount == 0)
			{
				return Vector3.forward;
			}
			Vector3 tangent = this.EvaluateTangent(this.DistanceToParam(distance));
			// A zero-length tangent falls back to the straight direction from the first waypoint
			// to the last.
			return tangent.sqrMagnitude > 0f ? tangent.normalized : (this.WayPoints[this.WayPoints.Length - 1] - this.WayPoints[0]).normalized;
		}

		public Vector3 Evaluate(float param)
		{
			int seg;
			float u;
			this.SplitParam(param, out seg, out u);
			Vector3 p0, p1, p2, p3;
			this.GetSegmentControls(seg, out p0, out p1, out p2, out p3);
			float v = 1f - u;
			return v * v * v * p0 + 3f * v * v * u * p1 + 3f * v * u * u * p2 + u * u * u * p3;
		}

		public Vector3 EvaluateTangent(float param)
		{
			int seg;
			float u;
			this.SplitParam(param, out seg, out u);
			Vector3 p0, p1, p2, p3;
			this.GetSegmentControls(seg, out p0, out p1, out p2, out p3);
			float v = 1f - u;
			return 3f * v * v * (p1 - p0) + 6f * v * u * (p2 - p1) + 3f * u * u * (p3 - p2);
		}

		public void GetSegmentControls(int seg, out Vector3 p0, out Vector3 p1, out Vector3 p2, out Vector3 p3)
		{
			int last = this.WayPoints.Length - 1;
			p0 = this.WayPoints[seg];
			p3 = this.WayPoints[seg + 1];
			// At the ends the missing neighbour is the segment's own end point; for example,
			// segment 0 uses WayPoints[0] as prev.
			Vector3 prev = this.WayPoints[seg > 0 ? seg - 1 : seg];
			Vector3 next = this.WayPoints[seg + 2 <= last ? seg + 2 : seg + 1];
			// One sixth of the span between the neighbours is the Catmull-Rom tangent in Bezier
			// form.
			p1 = p0 + (p3 - prev) / 6f;
			p2 = p3 - (next - p0) / 6f;
		}

		private void SplitParam(float param, out int seg, out float u)
		{
			int count = this.segmentCount;
			float p = Mathf.Clamp(param, 0f, count);
			// Min keeps param == count inside the last segment with u = 1; for example, count 3
			// and param 3 give seg 2 and u 1.
			seg = Mathf.Min((int)p, count - 1);
			u = p - seg;
		}

		private float DistanceToParam(float distance)
		{
			this.BuildLengthTable();
			int n = this.lengthTable.Length;
			if (n < 2 || distance <= 0f)
			{
				return 0f;
			}
			if (distance >= this.lengthTable[n - 1])
			{
				return this.segmentCount;
			}
			int lo = 0;
			int hi = n - 1;
			while (hi - lo > 1)
			{
				int mid = (lo + hi) / 2;
				if (this.lengthTable[mid] < distance)
				{
					lo = mid;
				}
				else
				{
					hi = mid;
				}
			}
			float span = this.lengthTable[hi] - this.lengthTable[lo];
			float f = span > 0f ? (distance - this.lengthTable[lo]) / span : 0f;
			// The table index plus the fraction, divided by the samples per segment, is the
			// parameter; for example, 32 samples, lo 40 and f 0.5 give 1.27.
			return (lo + f) / this.samplesPerSegment;
		}

		private void BuildLengthTable()
		{
			// The table is reused only for the same array object at the expected size, so changing
			// elements inside that array keeps the old lengths.
			if (this.lengthTable != null && this.tableSource == this.WayPoints && this.lengthTable.Length == this.segmentCount * Mathf.Max(this.samplesPerSegment, 1) + 1)
			{
				return;
			}
			this.tableSource = this.WayPoints;
			// The sample count is raised to at least 1 so the step i / samples is defined.
			if (this.samplesPerSegment < 1)
			{
				this.samplesPerSegment = 1;
			}
			int count = this.segmentCount;
			if (count == 0)
			{
				this.lengthTable = new float[0];
				return;
			}
			int n = count * this.samplesPerSegment;
			this.lengthTable = new float[n + 1];
			Vector3 prev = this.Evaluate(0f);
			// Entry i holds the length summed up to parameter i / samples, and entry 0 stays 0.
			for (int i = 1; i <= n; i++)
			{
				Vector3 cur = this.Evaluate((float)i / this.samplesPerSegment);
				this.lengthTable[i] = this.lengthTable[i - 1] + (cur - prev).magnitude;
				prev = cur;
			}
		}
	}
}
