/*
 * A three-component vector of doubles: universe positions are far too large for float. It converts
 * to and from Vector3 both ways, and the mixed operators are declared here so that an expression
 * of a VectorLF3 and a Vector3 is computed in double.
 */
using System;
using UnityEngine;

[Serializable]
public struct VectorLF3
{
	public double x;

	public double y;

	public double z;

	public VectorLF3(double x, double y, double z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	/// <summary>
	/// Widening float to double is exact, so each component keeps the float's value unchanged.
	/// </summary>
	public VectorLF3(Vector3 v)
	{
		this.x = (double)v.x;
		this.y = (double)v.y;
		this.z = (double)v.z;
	}

	public static VectorLF3 zero
	{
		get
		{
			return new VectorLF3(0.0, 0.0, 0.0);
		}
	}

	public static VectorLF3 one
	{
		get
		{
			return new VectorLF3(1.0, 1.0, 1.0);
		}
	}

	public static VectorLF3 forward
	{
		get
		{
			return new VectorLF3(0.0, 0.0, 1.0);
		}
	}

	public static VectorLF3 up
	{
		get
		{
			return new VectorLF3(0.0, 1.0, 0.0);
		}
	}

	public static VectorLF3 down
	{
		get
		{
			return new VectorLF3(0.0, -1.0, 0.0);
		}
	}

	public static VectorLF3 left
	{
		get
		{
			return new VectorLF3(-1.0, 0.0, 0.0);
		}
	}

	public double sqrMagnitude
	{
		get
		{
			return this.x * this.x + this.y * this.y + this.z * this.z;
		}
	}

	/// <summary>
	/// Computes the same sum as sqrMagnitude; both are already double.
	/// </summary>
	public double sqrMagnitudeLF
	{
		get
		{
			return this.x * this.x + this.y * this.y + this.z * this.z;
		}
	}

	public double magnitude
	{
		get
		{
			return Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);
		}
	}

	// Makes the vector one long (zero stays zero).
	public void Normalize()
	{
		// Assigning to this replaces all three components at once; called on a temporary copy,
		// such as a property's value, the result is lost.
		this = this.normalized;
	}

	public VectorLF3 normalized
	{
		get
		{
			double num = this.magnitude;
			// Lengths below 1E-15 give zero instead of dividing by a near-zero magnitude: (1E-16,
			// 0, 0) becomes (0, 0, 0).
			if (num < 1E-15)
			{
				return VectorLF3.zero;
			}
			return new VectorLF3(this.x / num, this.y / num, this.z / num);
		}
	}

	public Vector3 vector3
	{
		get
		{
			// Narrowing to float drops digits: near 1E8 floats are 8 apart, so a component of
			// 100000003 becomes 100000000.
			return new Vector3((float)this.x, (float)this.y, (float)this.z);
		}
	}

	/// <summary>
	/// The vector with each component rounded to four decimals.
	/// </summary>
	public VectorLF3 ToF4()
	{
		// Math.Round with no mode rounds midpoints to even; 1.23456 becomes 1.2346.
		return new VectorLF3(Math.Round(this.x, 4), Math.Round(this.y, 4), Math.Round(this.z, 4));
	}

	/// <summary>
	/// Gives the same float vector as the vector3 property.
	/// </summary>
	public Vector3 ToF()
	{
		return new Vector3((float)this.x, (float)this.y, (float)this.z);
	}

	public static double Dot(VectorLF3 a, VectorLF3 b)
	{
		return a.x * b.x + a.y * b.y + a.z * b.z;
	}

	/// <summary>
	/// Takes the operands by ref so neither struct is copied; the result matches the by-value Dot.
	/// </summary>
	public static double Dot(ref VectorLF3 a, ref VectorLF3 b)
	{
		return a.x * b.x + a.y * b.y + a.z * b.z;
	}

	public static VectorLF3 Cross(VectorLF3 a, VectorLF3 b)
	{
		// Right-handed formula: Cross((1,0,0), (0,1,0)) gives (0,0,1).
		return new VectorLF3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public VectorLF3 Cross(VectorLF3 b)
	{
		return VectorLF3.Cross(this, b);
	}

	public static double Magnitude(VectorLF3 v)
	{
		return v.magnitude;
	}

	public static double SqrMagnitude(VectorLF3 v)
	{
		return v.x * v.x + v.y * v.y + v.z * v.z;
	}

	/// <summary>
	/// The angle between the two vectors in degrees (0 when either is zero).
	/// </summary>
	public static float Angle(VectorLF3 from, VectorLF3 to)
	{
		// Both squared lengths go under one root, so a zero vector on either side is caught before
		// dividing.
		double num = Math.Sqrt(from.sqrMagnitude * to.sqrMagnitude);
		if (num < 1E-15)
		{
			return 0f;
		}
		// Rounding can push the cosine just past ±1, where Math.Acos returns NaN; the clamp keeps
		// it in range.
		double num2 = VectorLF3.Dot(from, to) / num;
		if (num2 > 1.0)
		{
			num2 = 1.0;
		}
		else if (num2 < -1.0)
		{
			num2 = -1.0;
		}
		// The constant is degrees per radian: (1,0,0) and (0,1,0) have dot 0, Acos gives π/2,
		// which becomes 90.
		return (float)(Math.Acos(num2) * 57.29577951308232);
	}

	public static VectorLF3 Lerp(VectorLF3 a, VectorLF3 b, float t)
	{
		// t is clamped to 0..1 before widening, so t = 1.5 returns b and t = -2 returns a.
		double num = (t < 0f) ? 0.0 : ((t > 1f) ? 1.0 : (double)t);
		return new VectorLF3(a.x + (b.x - a.x) * num, a.y + (b.y - a.y) * num, a.z + (b.z - a.z) * num);
	}

	/// <summary>
	/// Rotates v by the quaternion q, in double precision.
	/// </summary>
	public static VectorLF3 Rotate(Quaternion q, VectorLF3 v)
	{
		// Uses v + w·t + q×t with t = 2(q×v), which assumes a unit quaternion. For 90° about y, q
		// = (0, 0.7071, 0, 0.7071), (0,0,1) gives t = (1.414,0,0), q×t = (0,0,-1), so the result
		// is (1,0,0).
		double qx = (double)q.x;
		double qy = (double)q.y;
		double qz = (double)q.z;
		double qw = (double)q.w;
		double tx = 2.0 * (qy * v.z - qz * v.y);
		double ty = 2.0 * (qz * v.x - qx * v.z);
		double tz = 2.0 * (qx * v.y - qy * v.x);
		return new VectorLF3(v.x + qw * tx + (qy * tz - qz * ty), v.y + qw * ty + (qz * tx - qx * tz), v.z + qw * tz + (qx * ty - qy * tx));
	}

	/// <summary>
	/// Lets q * v rotate in double through Rotate, instead of going through Vector3.
	/// </summary>
	public static VectorLF3 operator *(Quaternion q, VectorLF3 v)
	{
		return VectorLF3.Rotate(q, v);
	}

	/// <summary>
	/// The rotation that looks from this position toward the target, up along this position's own direction.
	/// </summary>
	public QuaternionLF GetGVectorToRotation(VectorLF3 target)
	{
		// When the target equals this position, forward is zero and the identity rotation is
		// returned.
		VectorLF3 forward = (target - this).normalized;
		if (forward.sqrMagnitude == 0.0)
		{
			return QuaternionLF.identity;
		}
		// At the origin this position has no direction, so world up is used instead.
		VectorLF3 up = this.normalized;
		if (up.sqrMagnitude == 0.0)
		{
			up = VectorLF3.up;
		}
		// Both directions are narrowed to float for LookRotation, and the result is returned
		// through QuaternionLF's conversion from Quaternion.
		return Quaternion.LookRotation((Vector3)forward, (Vector3)up);
	}

	/// <summary>
	/// Because the conversion is implicit, assigning to a Vector3 narrows to float without a cast
	/// in sight.
	/// </summary>
	public static implicit operator Vector3(VectorLF3 v)
	{
		return new Vector3((float)v.x, (float)v.y, (float)v.z);
	}

	public static implicit operator VectorLF3(Vector3 v)
	{
		return new VectorLF3((double)v.x, (double)v.y, (double)v.z);
	}

	// The space sector the universe position lies in: the game's space is one sector.
	public SpaceSector ToSec3()
	{
		return GameMain.spaceSector;
	}

	public static VectorLF3 operator +(VectorLF3 a, VectorLF3 b)
	{
		return new VectorLF3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	/// <summary>
	/// In the mixed operators the Vector3 side is widened first, so the arithmetic itself runs in
	/// double.
	/// </summary>
	public static VectorLF3 operator +(VectorLF3 a, Vector3 b)
	{
		return new VectorLF3(a.x + (double)b.x, a.y + (double)b.y, a.z + (double)b.z);
	}

	public static VectorLF3 operator +(Vector3 a, VectorLF3 b)
	{
		return new VectorLF3((double)a.x + b.x, (double)a.y + b.y, (double)a.z + b.z);
	}

	/// <summary>
	/// Adds the scalar to every component: (1,2,3) + 1 gives (2,3,4).
	/// </summary>
	public static VectorLF3 operator +(VectorLF3 a, double d)
	{
		return new VectorLF3(a.x + d, a.y + d, a.z + d);
	}

	public static VectorLF3 operator +(double d, VectorLF3 a)
	{
		return new VectorLF3(a.x + d, a.y + d, a.z + d);
	}

	public static VectorLF3 operator -(VectorLF3 a, VectorLF3 b)
	{
		return new VectorLF3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public static VectorLF3 operator -(VectorLF3 a, Vector3 b)
	{
		return new VectorLF3(a.x - (double)b.x, a.y - (double)b.y, a.z - (double)b.z);
	}

	public static VectorLF3 operator -(Vector3 a, VectorLF3 b)
	{
		return new VectorLF3((double)a.x - b.x, (double)a.y - b.y, (double)a.z - b.z);
	}

	public static VectorLF3 operator -(VectorLF3 a)
	{
		return new VectorLF3(-a.x, -a.y, -a.z);
	}

	/// <summary>
	/// Component-wise product.
	/// </summary>
	public static VectorLF3 operator *(VectorLF3 a, VectorLF3 b)
	{
		return new VectorLF3(a.x * b.x, a.y * b.y, a.z * b.z);
	}

	public static VectorLF3 operator *(VectorLF3 a, double d)
	{
		return new VectorLF3(a.x * d, a.y * d, a.z * d);
	}

	/// <summary>
	/// The float and int factors are widened to double before multiplying.
	/// </summary>
	public static VectorLF3 operator *(VectorLF3 a, float d)
	{
		return new VectorLF3(a.x * (double)d, a.y * (double)d, a.z * (double)d);
	}

	public static VectorLF3 operator *(VectorLF3 a, int d)
	{
		return new VectorLF3(a.x * (double)d, a.y * (double)d, a.z * (double)d);
	}

	public static VectorLF3 operator *(double d, VectorLF3 a)
	{
		return new VectorLF3(a.x * d, a.y * d, a.z * d);
	}

	public static VectorLF3 operator *(float d, VectorLF3 a)
	{
		return new VectorLF3(a.x * (double)d, a.y * (double)d, a.z * (double)d);
	}

	public static VectorLF3 operator *(int d, VectorLF3 a)
	{
		return new VectorLF3(a.x * (double)d, a.y * (double)d, a.z * (double)d);
	}

	/// <summary>
	/// Dividing by zero gives Infinity or NaN components and throws nothing.
	/// </summary>
	public static VectorLF3 operator /(VectorLF3 a, double d)
	{
		return new VectorLF3(a.x / d, a.y / d, a.z / d);
	}

	public static VectorLF3 operator /(VectorLF3 a, float d)
	{
		return new VectorLF3(a.x / (double)d, a.y / (double)d, a.z / (double)d);
	}

	public static bool operator ==(VectorLF3 a, VectorLF3 b)
	{
		// An exact comparison with no tolerance: 0.1 + 0.2 and 0.3 differ in double, so those
		// vectors compare unequal.
		return a.x == b.x && a.y == b.y && a.z == b.z;
	}

	public static bool operator !=(VectorLF3 a, VectorLF3 b)
	{
		return a.x != b.x || a.y != b.y || a.z != b.z;
	}

	public static bool operator ==(VectorLF3 a, Vector3 b)
	{
		// The Vector3 is widened exactly, so equality holds only when each double component is
		// exactly a float value.
		return a == (VectorLF3)b;
	}

	public static bool operator !=(VectorLF3 a, Vector3 b)
	{
		return a != (VectorLF3)b;
	}

	public static bool operator ==(Vector3 a, VectorLF3 b)
	{
		return (VectorLF3)a == b;
	}

	public static bool operator !=(Vector3 a, VectorLF3 b)
	{
		return (VectorLF3)a != b;
	}

	public override bool Equals(object obj)
	{
		// Only a boxed VectorLF3 can match; a boxed Vector3 gives false even with the same values.
		return obj is VectorLF3 v && this == v;
	}

	public override int GetHashCode()
	{
		// Components with identical values hash alike; the shifts spread y and z so that permuted
		// components usually differ.
		return this.x.GetHashCode() ^ (this.y.GetHashCode() << 2) ^ (this.z.GetHashCode() >> 2);
	}

	public override string ToString()
	{
		// string.Format without a provider uses the current culture's number format and prints the
		// doubles' full digits.
		return string.Format("[{0},{1},{2}]", this.x, this.y, this.z);
	}

    public bool equals(VectorLF3 other)
    {
        // Performs the same exact test as operator ==.
        return this.x == other.x && this.y == other.y && this.z == other.z;
    }

	// The rotation that turns the z axis to the direction.
	public Quaternion ZToFrom()
	{
		// The direction is narrowed to float before the rotation is built.
		return Quaternion.FromToRotation(Vector3.forward, (Vector3)this);
	}

	// The position in the scene's floats.
	public Vector3 Local()
	{
		return (Vector3)this;
	}

	// The vector in floats.
	public Vector3 vec
	{
		get
		{
			return (Vector3)this;
		}
	}
}
