/*
 * A value type for a longitude-latitude rectangle in radians, with x, y, z and w read as start
 * longitude, start latitude (the upper edge), end longitude and end latitude (the lower edge).
 * Longitude spans may cross the seam: when the end longitude is below the start, width adds a full
 * turn. The InGratBox overloads first check latitude against [w, y], then measure how far the
 * longitude lies past the start and before the end, each wrapped into one turn. The Strict
 * variants shrink both ranges by small margins.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
public struct BPGratBox {
  public const float Pi = 3.14159274f;
  public const float DoublePi = 6.28318548f;
  public float x;
  public float y;
  public float z;
  public float w;
  public const float kEpsilon = 1E-05f;
  public float startLongitudeRad {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      return x;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set {
      x = value;
    }
  }

  public float startLatitudeRad {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      return y;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set {
      y = value;
    }
  }

  public float endLongitudeRad {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      return z;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set {
      z = value;
    }
  }

  public float endLatitudeRad {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      return w;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    set {
      w = value;
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public BPGratBox(float _x, float _y, float _z, float _w) {
    x = _x;
    y = _y;
    z = _z;
    w = _w;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetNull() {
    // The start latitude of 0 lies below the end latitude of 0.1, so the latitude range is empty
    // and every InGratBox overload returns false for this box.
    x = 0f;
    y = 0f;
    z = 0.1f;
    w = 0.1f;
  }

  public static BPGratBox zero {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      return new BPGratBox(0f, 0f, 0f, 0f);
    }
  }

  public float width {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      // A span that crosses the seam is wrapped into one turn, and every span is padded by 0.02
      // rad. For example, x = 6.2 and z = 0.1 give 2π − 6.1 + 0.02 ≈ 0.203.
      float num = z - x;
      if (num < 0.0) {
        return 6.28318548f + num + 0.02f;
      }

      return num + 0.02f;
    }
  }

  public float height {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      // The start latitude is the upper edge, so y − w is the span, padded by the same 0.02 as
      // width.
      return y - w + 0.02f;
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public bool InGratBox(Vector3 pos) {
    float latitudeRad = BlueprintUtils.GetLatitudeRad(pos);
    if (latitudeRad >= w && latitudeRad <= y) {
      float longitudeRad = BlueprintUtils.GetLongitudeRad(pos);
      // The distance past the start and the distance before the end are each wrapped into [0, 2π),
      // and the point is inside when both fit within width. With x = 6.2, z = 0.1 and longitude 0,
      // these are about 0.083 and 0.1, both under 0.203, so the point passes.
      float num = longitudeRad - x;
      float num2 = z - longitudeRad;
      if (num < 0.0) {
        num += 6.28318548f;
      }

      if (num2 < 0.0) {
        num2 += 6.28318548f;
      }

      // Both sides are scaled by 100, so the outcome matches the unscaled comparison apart from
      // float rounding.
      num *= 100f;
      num2 *= 100f;
      float num3 = width * 100f;
      if (num2 <= num3 && num <= num3) {
        return true;
      }
    }

    return false;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public bool InGratBox(float _longitudeRad, float _latitudeRad) {
    if (_latitudeRad >= w && _latitudeRad <= y) {
      float num = _longitudeRad - x;
      float num2 = z - _longitudeRad;
      if (num < 0.0) {
        num += 6.28318548f;
      }

      if (num2 < 0.0) {
        num2 += 6.28318548f;
      }

      num *= 100f;
      num2 *= 100f;
      float num3 = width * 100f;
      if (num2 <= num3 && num <= num3) {
        return true;
      }
    }

    return false;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public bool InGratBox(float _latitudeRad) {
    if (_latitudeRad >= w) {
      return _latitudeRad <= y;
    }

    return false;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public bool InGratBoxStrict(float _longitudeRad, float _latitudeRad) {
    // The latitude bounds are pulled in by 1e-5 rad on each side.
    if (_latitudeRad >= w + 1E-05f && _latitudeRad <= y - 1E-05f) {
      float num = _longitudeRad - x;
      float num2 = z - _longitudeRad;
      if (num < 0.0) {
        num += 6.28318548f;
      }

      if (num2 < 0.0) {
        num2 += 6.28318548f;
      }

      num *= 100f;
      num2 *= 100f;
      // Subtracting 0.02 from the scaled width tightens the longitude limit by 0.0002 rad.
      float num3 = width * 100f - 0.02f;
      if (num2 <= num3 && num <= num3) {
        return true;
      }
    }

    return false;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public bool InGratBoxStrict(float _latitudeRad) {
    float num = w + 1E-05f;
    float num2 = y - 1E-05f;
    if (_latitudeRad >= num) {
      return _latitudeRad <= num2;
    }

    return false;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Extend(float longitude, float latitude) {
    // Positive arguments grow the box by the given radians on every side: the start longitude
    // moves down, the start latitude up, the end longitude up and the end latitude down. Negative
    // arguments shrink it.
    startLongitudeRad -= longitude;
    startLatitudeRad += latitude;
    endLongitudeRad += longitude;
    endLatitudeRad -= latitude;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public override string ToString() {
    return $"({x:F2}, {y:F2}, {z:F2}, {w:F2})";
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public override bool Equals(object obj) {
    // Equality goes through Unity's Vector4 == on the four fields in x, y, z, w order.
    return obj is BPGratBox && this == (BPGratBox)obj;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public override int GetHashCode() {
    return x.GetHashCode() ^ ((y.GetHashCode() << 2) ^ ((z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1)));
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static explicit operator BPGratBox(Vector4 v) {
    return new BPGratBox(v.x, v.y, v.z, v.w);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static explicit operator Vector4(BPGratBox b) {
    return new Vector4(b.startLongitudeRad, b.startLatitudeRad, b.endLongitudeRad, b.endLatitudeRad);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool operator ==(BPGratBox lhs, BPGratBox rhs) {
    return (Vector4)lhs == (Vector4)rhs;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool operator !=(BPGratBox lhs, BPGratBox rhs) {
    return !(lhs == rhs);
  }
}
