/*
 * Converts unit-sphere direction vectors to longitude and latitude in radians and back, and snaps
 * them to a planetary grid. Latitude rows are 2π/1000 rad apart at 200 segments, and each row has
 * its own longitude column count. The snapping, grid-index and span helpers all take their step
 * sizes from GetLatitudeRadPerGrid and GetLongitudeSegmentCount, so changing either moves every
 * snapped result. The grat-box helpers widen BPGratBox rectangles by fractions of a grid step and
 * split a box into per-row latitude bands.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
static public class BlueprintUtils {
  public const int GRID_PER_SEG = 5;
  public const float GRID_EPSILON = 0.01f;
  public const float LONGITUDE_RAD_EPSILON = 1e-05f;
  public const float LATITUDE_RAD_EPSILON = 1e-05f;
  public const float PI = 3.14159274f;
  public const float HALF_PI = 1.57079637f;
  public const float DOUBLE_PI = 6.28318548f;
  public const float POLE_XZSQRMAG_EPSILON = 5E-07f;
  public const float POLE_LATITUDE_EPSILON = 0.0005f;
  public const float POLE_LONGITUDE_EPSILON = 0.0005f;
  public const float TROPIC_OFFSET_RAD_EPSILON = 0.001f;
  /// <summary>
  /// These scratch collections are static, so every user of this class shares them.
  /// </summary>
  public static Dictionary<int, BlueprintBuilding> _tmp_building_dict;
  public static List<BPReformRect> _tmp_reform_list;
  public static uint[] _tmp_reform_open_list;
  public static byte[] _tmp_reform_data;
  public static HashSet<int> tmpIntHashSet;
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int _round2int(double d) {
    if (d > 0.0) {
      return (int) (d + 0.5);
    }

    return (int) (d - 0.5);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int _round2int(float d) {
    if (d > 0.0) {
      return (int) (d + 0.5f);
    }

    return (int) (d - 0.5f);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float _round(float d) {
    if (d > 0.0) {
      return Mathf.Floor(d + 0.5f);
    }

    return Mathf.Ceil(d - 0.5f);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetLatitudeRad(Vector3 _npos) {
    // Expects a unit vector; a y outside [−1, 1] makes Asin return NaN.
    return (float)(System.Math.Asin(_npos.y));
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetLongitudeRad(Vector3 _npos) {
    // atan2(x, z) gives 0 along +z and π/2 along +x, with results in (−π, π].
    return (float)(System.Math.Atan2((double)_npos.x, (double)_npos.z));
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void GetLongitudeLatitudeRad(Vector3 _npos, ref float _longitude, ref float _latitude) {
    _longitude = GetLongitudeRad(_npos);
    _latitude = GetLatitudeRad(_npos);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void GetMinimumGratBox(Vector3 _npos, ref BPGratBox _gratbox) {
    // Builds a box 2e-5 rad wide and high around the snapped point, with the start latitude above
    // and the end latitude below, matching BPGratBox's top-first latitude order.
    float num = GetSnappedLongitudeRad(_npos, 200);
    float num2 = GetSnappedLatitudeRad(_npos, 200);
    _gratbox.startLongitudeRad = num - 1E-05f;
    _gratbox.startLatitudeRad = num2 + 1E-05f;
    _gratbox.endLongitudeRad = num + 1E-05f;
    _gratbox.endLatitudeRad = num2 - 1E-05f;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetLatitudeRadPerGrid(int _segmentCnt = 200) {
    // At the default 200 segments this is 2π/1000 ≈ 0.00628 rad, so the quarter turn from equator
    // to pole spans 250 rows.
    return 6.28318548f / (5 * _segmentCnt);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetSnappedLatitudeRad(Vector3 _npos, int _segmentCnt = 200) {
    // Rounds to the nearest row with _round, so a value exactly halfway between rows moves away
    // from the equator.
    return (float)(_round(GetLatitudeRad(_npos) / GetLatitudeRadPerGrid()) * GetLatitudeRadPerGrid());
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetSnappedLatitudeRad(Vector3 _npos, bool _ceil, int _segmentCnt = 200) {
    float latitudeRadPerGrid = GetLatitudeRadPerGrid(200);
    float num = GetLatitudeRad(_npos) / latitudeRadPerGrid;
    // Ceil snaps north and Floor snaps south, to the row boundary on that side.
    if (_ceil) {
      return (float)(Mathf.Ceil(num) * latitudeRadPerGrid);
    }

    return (float)(Mathf.Floor(num) * latitudeRadPerGrid);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetLatitudeGridIdx(float _latitudeRad, int _segmentCnt = 200) {
    return (float)(_latitudeRad / GetLatitudeRadPerGrid(_segmentCnt));
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetLatitudeGridIdx(Vector3 _npos, int _segmentCnt = 200) {
    return GetLatitudeGridIdx(GetLatitudeRad(_npos), 200);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetSnappedLatitudeGridIdx(float _latitudeRad, int _segmentCnt = 200) {
    return _round2int(GetLatitudeGridIdx(_latitudeRad, 200));
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetSnappedLatitudeGridIdx(Vector3 _npos, int _segmentCnt = 200) {
    return GetSnappedLatitudeGridIdx(GetLatitudeRad(_npos), 200);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetSnappedLatitudeGridIdx(float _latitudeRad, bool _ceil, int _segmentCnt = 200) {
    float latitudeRadPerGrid = GetLatitudeRadPerGrid(200);
    float num = _latitudeRad / latitudeRadPerGrid;
    if (_ceil) {
      return _round2int(Mathf.Ceil(num));
    }

    return _round2int(Mathf.Floor(num));
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetSnappedLatitudeGridIdx(Vector3 _npos, bool _ceil, int _segmentCnt = 200) {
    return GetSnappedLatitudeGridIdx(GetLatitudeRad(_npos), _ceil, 200);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetLongitudeSegmentCount(float _latitudeRad, int _segmentCnt = 200) {
    // The column count for a row is 2 + 5·segments − 10·rowIndex, with the row index rounded from
    // the latitude. At 200 segments the equator row has 1002 columns and row 50 has 502.
    return 2 + 5 * _segmentCnt - _round2int(_latitudeRad / GetLatitudeRadPerGrid(_segmentCnt)) * 10;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetLongitudeSegmentCount(int _latitudeGridIdx, int _segmentCnt = 200) {
    return 2 + (5 * _segmentCnt - _latitudeGridIdx * 10);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetLongitudeSegmentCount(Vector3 _npos, int _segmentCnt = 200) {
    return GetLongitudeSegmentCount(GetLatitudeRad(_npos), 200);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetMaxLongitudeSegmentCount(Vector3 _nposA, Vector3 _nposB, int _segmentCnt = 200) {
    int val = GetLongitudeSegmentCount(GetLatitudeRad(_nposA), 200);
    int latitudeGridIdx = GetLongitudeSegmentCount(GetLatitudeRad(_nposB), 200);
    // Both values are column counts, and the larger one is returned, which gives the finer
    // longitude step of the two latitudes.
    return Mathf.Max(val, latitudeGridIdx);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetLongitudeRadPerGrid(Vector3 _npos, int _segmentCnt = 200) {
    int longitudeSegmentCount = GetLongitudeSegmentCount(_npos, 200);
    // One column is a full turn divided by the row's column count; at the equator this is 2π/1002
    // ≈ 0.00627 rad.
    return 6.28318548f / longitudeSegmentCount;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetLongitudeRadPerGrid(float _latitudeRad, int _segmentCnt = 200) {
    int longitudeSegmentCount = GetLongitudeSegmentCount(_latitudeRad);
    return 6.28318548f / longitudeSegmentCount;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetLongitudeRadPerGrid(int _longitudeSegCnt, int _segmentCnt = 200) {
    return 6.28318548f / _longitudeSegCnt;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetSnappedLongitudeRad(Vector3 _npos, int _segmentCnt = 200) {
    int longitudeSegmentCount = GetLongitudeSegmentCount(_npos);
    float longitudeRadPerGrid = GetLongitudeRadPerGrid(longitudeSegmentCount);
    // The column size comes from the point's own row, so the same longitude snaps to different
    // values at different latitudes.
    return (float)(_round(GetLongitudeRad(_npos) / longitudeRadPerGrid) * longitudeRadPerGrid);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetSnappedLongitudeRad(Vector3 _npos, bool _ceil, int _segmentCnt = 200) {
    float longitudeRadPerGrid = GetLongitudeRadPerGrid(_npos, 200);
    float num = GetLongitudeRad(_npos) / longitudeRadPerGrid;
    if (_ceil) {
      return (float)(Mathf.Ceil(num) * longitudeRadPerGrid);
    }

    return (float)(Mathf.Floor(num) * longitudeRadPerGrid);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetLongitudeGridIdx(Vector3 _npos, int _segmentCnt = 200) {
    float longitudeRad = GetLongitudeRad(_npos);
    float longitudeRadPerGrid = GetLongitudeRadPerGrid(_npos);
    return longitudeRad / longitudeRadPerGrid;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetSnappedLongitudeGridIdx(Vector3 _npos, int _segmentCnt = 200) {
    return _round2int(GetLongitudeGridIdx(_npos, 200));
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetSnappedLongitudeGridIdx(Vector3 _npos, out int _longitudeSegCnt, int _segmentCnt = 200) {
    // Also hands back the row's column count, so the caller can use it together with the index.
    _longitudeSegCnt = GetLongitudeSegmentCount(_npos, 200);
    float longitudeRad = GetLongitudeRad(_npos);
    float longitudeRadPerGrid = GetLongitudeRadPerGrid(_longitudeSegCnt);
    return _round2int(longitudeRad / longitudeRadPerGrid);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetSnappedLongitudeGridIdx(Vector3 _npos, bool _ceil, int _segmentCnt = 200) {
    int longitudeSegmentCount = GetLongitudeSegmentCount(_npos, 200);
    float longitudeRadPerGrid = GetLongitudeRadPerGrid(longitudeSegmentCount);
    float num = GetLongitudeRad(_npos) / longitudeRadPerGrid;
    if (_ceil) {
      // Ceil and Floor already give whole values, so a plain cast loses nothing here.
      return (int)(Mathf.Ceil(num));
    }

    return (int)(Mathf.Floor(num));
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static Vector3 GetSnappedPoint(Vector3 _npos, int _segmentCnt = 200) {
    // Returns the snapped direction scaled by a constant factor, the same factor GetNormalizedPos
    // applies.
    return GetDir(GetSnappedLongitudeRad(_npos), GetSnappedLatitudeRad(_npos)) * 1.00066602f;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static Vector3 GetDir(float _longitudeRad, float _latitudeRad) {
    // Reverses GetLongitudeRad and GetLatitudeRad: longitude 0 and latitude 0 give (0, 0, 1).
    float num = (float)(System.Math.Cos(_longitudeRad));
    float num2 = (float)(System.Math.Sin(_longitudeRad));
    float num3 = (float)(System.Math.Cos(_latitudeRad));
    float num4 = (float)(System.Math.Sin(_latitudeRad));
    return new Vector3(num2 * num3, num4, num * num3);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static BPGratBox GetExtendedGratBox(BPGratBox gratbox, float extend_grid = 0.5f) {
    // The longitude step is taken at the box's start (upper) latitude. Each side moves out by
    // extend_grid steps, so the default 0.5 adds one whole step to the width and one to the
    // height.
    float latitudeRadPerGrid = GetLatitudeRadPerGrid(200);
    float longitude_rad_per_grid = GetLongitudeRadPerGrid(gratbox.startLatitudeRad, 200);
    return new BPGratBox(gratbox.startLongitudeRad - longitude_rad_per_grid * extend_grid, gratbox.startLatitudeRad + latitudeRadPerGrid * extend_grid, gratbox.endLongitudeRad + longitude_rad_per_grid * extend_grid, gratbox.endLatitudeRad - latitudeRadPerGrid * extend_grid);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static BPGratBox GetExtendedGratBox(BPGratBox gratbox, float extend_lng_grid = 0.5f, float extend_lat_grid = 0.5f) {
    float latitudeRadPerGrid = GetLatitudeRadPerGrid(200);
    float longitude_rad_per_grid = GetLongitudeRadPerGrid(gratbox.startLatitudeRad, 200);
    return new BPGratBox(gratbox.startLongitudeRad - longitude_rad_per_grid * extend_lng_grid, gratbox.startLatitudeRad + latitudeRadPerGrid * extend_lat_grid, gratbox.endLongitudeRad + longitude_rad_per_grid * extend_lng_grid, gratbox.endLatitudeRad - latitudeRadPerGrid * extend_lat_grid);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static Vector3 GetNormalizedDir(Vector3 pos, int _segmentCnt = 200) {
    // A point within the pole tolerance (x² + z² ≤ 5e-7, about 0.0007 off the axis for a unit
    // vector) returns the exact pole, since longitude there is ill-defined.
    if (IsPolePoint(pos, 5E-07f)) {
      if (pos.y > 0.0) {
        return new Vector3(0f, 1f, 0f);
      }

      return new Vector3(0f, -1f, 0f);
    }

    float latitudeRad = GetLatitudeRad(pos);
    // A latitude inside this band is forced to exactly 0 by dropping y, which leaves the longitude
    // from atan2(x, z) unchanged.
    if (latitudeRad <= 0.0004900081f && latitudeRad >= -0.0004900081f) {
      pos = new Vector3(pos.x, 0f, pos.z);
    }

    return BlueprintUtils.GetDir(GetSnappedLongitudeRad(pos, 200), GetSnappedLatitudeRad(pos, 200));
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static Vector3 GetNormalizedPos(Vector3 _npos, int _segmentCnt = 200) {
    if (IsPolePoint(_npos, 5E-07f)) {
      if (_npos.y > 0.0) {
        return new Vector3(0f, 1f, 0f);
      }

      return new Vector3(0f, -1f, 0f);
    }

    float latitudeRad = GetLatitudeRad(_npos);
    if (latitudeRad <= 0.0004900081f && latitudeRad >= -0.0004900081f) {
      _npos = new Vector3(_npos.x, 0f, _npos.z);
    }

    // Snaps the same way as GetNormalizedDir, then scales by the constant used in GetSnappedPoint.
    return BlueprintUtils.GetDir(GetSnappedLongitudeRad(_npos, 200), GetSnappedLatitudeRad(_npos, 200)) * 1.00066602f;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool IsPolePoint(Vector3 _npos, float _epsilon = 5E-07f) {
    // The sum is computed in double. For a unit vector x² + z² = 1 − y², so this tests closeness
    // to either pole.
    return _npos.x * (double)_npos.x + _npos.z * (double)_npos.z <= _epsilon;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetSnapLongitudeGridWidth(Vector3 _start, Vector3 _end, bool _longitudeDir, int _longitudeSegCnt, int _segmentCnt = 200) {
    float longitudeRadPerGrid = GetLongitudeRadPerGrid(_longitudeSegCnt);
    float num = 0f;
    float num2 = 0f;
    float num3 = 0f;
    float num4 = 0f;
    GetLongitudeLatitudeRad(_start, ref num, ref num2);
    GetLongitudeLatitudeRad(_end, ref num3, ref num4);
    // Only one end is floored to a column edge, the end when _longitudeDir is set and otherwise
    // the start; the other end keeps its exact longitude.
    if (_longitudeDir) {
      num3 = (float)(System.Math.Floor(num3 / longitudeRadPerGrid) * longitudeRadPerGrid);
    } else {
      num = (float)(System.Math.Floor(num / longitudeRadPerGrid) * longitudeRadPerGrid);
    }

    // The span is wrapped into [0, 2π) and rounded to whole columns. With 1000 columns (step ≈
    // 0.006283), start 0.5, end 0.52 and _longitudeDir set, the end floors to column 82 ≈ 0.5152,
    // the span is about 0.0152, or 2.42 columns, and the result is 2.
    float num5 = num3 - num;
    if (num5 < 0.0) {
      num5 = 6.28318548f + num5;
    }

    return _round2int(num5 / longitudeRadPerGrid);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetLongitudeRadWidth(Vector3 _start, Vector3 _end, bool _longitudeDir) {
    float longitudeRad = GetLongitudeRad(_start);
    float longitudeRad2 = GetLongitudeRad(_end);
    // The flag picks end − start or start − end, and a negative value wraps by a full turn, so the
    // result lies in [0, 2π).
    float num = (_longitudeDir ? (longitudeRad2 - longitudeRad) : (longitudeRad - longitudeRad2));
    if (num < 0.0) {
      num += 6.28318548f;
    }

    return num;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetLongitudeRadExpand(Vector3 _start, Vector3 _end, float _divideLongitude) {
    float longitudeRad = GetLongitudeRad(_start);
    float longitudeRad2 = GetLongitudeRad(_end);
    // Both branches reduce to the larger of the two longitudes: if end < start the result is end −
    // (end − start) = start, otherwise start + (end − start) = end.
    float num = longitudeRad2 - longitudeRad;
    if (longitudeRad2 < longitudeRad) {
      return longitudeRad2 - num;
    }

    return longitudeRad + num;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetLongitudeRadWidth(float _startLongitudeRad, float _endLongitudeRad, float _divideLine) {
    // The span is padded by 0.01 rad. If the start exceeds the end, or the span passes
    // _divideLine, the width is measured instead from the start relative to _divideLine − π. With
    // start 1, end 2 and _divideLine π, the first value of 1.01 is kept.
    float num = _endLongitudeRad - _startLongitudeRad + 0.01f;
    if (num < 0.0) {
      num = 6.28318548f + num;
    }

    if (_startLongitudeRad > _endLongitudeRad || num > _divideLine) {
      num = _startLongitudeRad - (_divideLine - 3.14159274f);
      if (num < 0.0) {
        num = 6.28318548f + num;
      }

      if (num > 3.14159274f) {
        num -= _divideLine;
      }

      return num;
    }

    return num;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float GetLatitudeRadHeight(Vector3 _start, Vector3 _end, bool _latitudeDir) {
    float latitudeRad = GetLatitudeRad(_start);
    float latitudeRad2 = GetLatitudeRad(_end);
    // Returns the absolute latitude difference.
    float num = (_latitudeDir ? (latitudeRad - latitudeRad2) : (latitudeRad2 - latitudeRad));
    if (num < 0.0) {
      num = -num;
    }

    return num;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetLatitudeGridHeight(Vector3 _start, Vector3 _end, bool _latitudeDir, int _segmentCnt = 200) {
    int snappedLatitudeGridIdx = GetSnappedLatitudeGridIdx(_start, 200);
    int snappedLatitudeGridIdx2 = GetSnappedLatitudeGridIdx(_end, 200);
    // Returns the absolute difference of the two snapped row indices.
    int num = ((!_latitudeDir) ? (snappedLatitudeGridIdx2 - snappedLatitudeGridIdx) : (snappedLatitudeGridIdx - snappedLatitudeGridIdx2));
    if (num < 0) {
      num = -num;
    }

    return num;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetSnapLatitudeGridHeight(Vector3 _start, Vector3 _end, int _segmentCnt = 200) {
    int snappedLatitudeGridIdx = GetSnappedLatitudeGridIdx(_start, 200);
    int snappedLatitudeGridIdx2 = GetSnappedLatitudeGridIdx(_end, 200);
    int num = System.Math.Abs(snappedLatitudeGridIdx2 - snappedLatitudeGridIdx);
    // Spans of 0 and 1 rows both report 1, so the result is never below 1.
    if (num < 2) {
      num = 1;
    }

    return num;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int GetAreaCount(float _startLatitudeRad, float _endLatitudeRad, int _segmentCnt = 200) {
    int num = GetSnappedLatitudeGridIdx(_startLatitudeRad, 200);
    int num2 = GetSnappedLatitudeGridIdx(_endLatitudeRad, 200);
    int num3 = 1;
    // If the start row is strictly north or south of the equator, and the end row is on the same
    // side or on the equator row, there is one area.
    if ((num < 0 && num2 <= 0) || (num > 0 && num2 >= 0)) {
      return num3;
    }

    // In any other case the indices are reordered, or the end is reflected, and then offset before
    // num2 − num + 1 is counted. For example, start row 0 and end row −3 swap to −3 and 0; because
    // one end is the equator row, −3 is raised to −2, and the result is 3.
    if (num > num2) {
      if (num <= 0 || num2 >= 0) {
        int num4 = num;
        num = num2;
        num2 = num4;
      } else {
        num2 *= -1;
      }
    }

    if (num == 0 || num2 == 0) {
      num++;
    } else {
      num2 += 2;
    }

    return num2 - num + 1;
  }

  /// <summary>
  /// Fills _areaBoxes with latitude bands of the input box and _areaBoxesEx with matching full-turn
  /// bands. It returns one past the highest _areaBoxes index it filled, or 0. Only the end latitude
  /// and the two longitudes are read; the start latitude is discarded. Both arrays must be long
  /// enough for the result, which in the general branch is around 250 or more at 200 segments.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int SplitGratBoxInTropicAreas(BPGratBox _gratbox, BPGratBox[] _areaBoxes, BPGratBox[] _areaBoxesEx, int _segmentCnt = 200) {
    float startLongitudeRad = _gratbox.startLongitudeRad;
    _ = _gratbox.startLatitudeRad;
    float endLongitudeRad = _gratbox.endLongitudeRad;
    float endLatitudeRad = _gratbox.endLatitudeRad;
    float latitudeRadPerGrid = GetLatitudeRadPerGrid(200);
    // Each flag compares the box with a pole or the seam using a 0.001 rad tolerance. Because the
    // row step is above 0.001, the first flag is set whenever the end latitude is at or below one
    // row.
    int num = ((1.5707964f - endLatitudeRad < -0.001f) ? 1 : 0);
    if (latitudeRadPerGrid >= endLatitudeRad && latitudeRadPerGrid >= 0.001f) {
      num = 1;
    }

    // This flag is 1 whenever the end longitude is at least 0.001 below π.
    int num2 = ((endLongitudeRad + 1.5707964f < -0.001f) ? 1 : 0);
    if (3.14159274f - endLongitudeRad >= 0.001f) {
      num2 = 1;
    }

    int num3 = ((1.5707964f + endLatitudeRad < -0.001f) ? 1 : 0);
    if (1.5707964f - endLatitudeRad >= 0.001f) {
      num3 = 1;
    }

    int num4 = 0;
    // With all three flags clear, the box is returned whole, with a companion box from π/2 down to
    // 0.01 rad padded by half an equator column on each side.
    if ((num | num2 | num3) == 0) {
      _areaBoxes[0] = _gratbox;
      _areaBoxesEx[0] = new BPGratBox(startLongitudeRad - 0.5f * GetLongitudeRadPerGrid(0f), 1.5707964f, endLongitudeRad + 0.5f * GetLongitudeRadPerGrid(0f), 0.01f);
      return 1;
    }

    // Raises a bound from π/2 by one row. If the end latitude is below it, index 0 of both arrays
    // is set and 1 is returned. Otherwise num5 takes that bound, which is past π/2, the loop ends
    // and 0 is returned.
    if (num3 == 0) {
      float num5 = 0.01f;
      float num6 = 1.5707964f;
      while (num5 <= 1.5707964f) {
        num6 += latitudeRadPerGrid;
        if (endLatitudeRad < num6) {
          _areaBoxesEx[0] = new BPGratBox(0f, num5, 6.28318548f, endLatitudeRad);
          _areaBoxes[0] = new BPGratBox(startLongitudeRad, GetSnappedLatitudeRad(new Vector3(0f, 1f), 200), endLongitudeRad, endLatitudeRad);
          return 1;
        }

        _areaBoxesEx[num4] = new BPGratBox(0f, num5, 6.28318548f, num6);
        num4++;
        num5 = num6;
      }

      return 0;
    }

    // Works like the block above but toward −π/2, lowering the bound by one row on each pass.
    if (num == 0) {
      float num7 = -0.01f;
      float num8 = -1.5707964f + latitudeRadPerGrid;
      while (num7 >= -1.5707964f) {
        num8 -= latitudeRadPerGrid;
        if (endLatitudeRad > num8) {
          _areaBoxesEx[0] = new BPGratBox(0f, num8, 6.28318548f, num7);
          _areaBoxes[0] = new BPGratBox(startLongitudeRad, endLatitudeRad, endLongitudeRad, GetSnappedLatitudeRad(new Vector3(0f, -1f), 200));
          return 1;
        }

        _areaBoxesEx[num4] = new BPGratBox(0f, num8, 6.28318548f, num7);
        num4++;
        num7 = num8;
      }

      return 0;
    }

    // General case: index 0 holds the top of the box, then _areaBoxesEx gets one full-turn band
    // per row, up to the pole.
    _areaBoxes[0] = new BPGratBox(startLongitudeRad, 1.5707964f, endLongitudeRad, GetSnappedLatitudeRad(new Vector3(0f, 1f), 200));
    _areaBoxesEx[0] = new BPGratBox(0f, 0.01f, 6.28318548f, GetLatitudeRadPerGrid(200));
    float num9 = GetLatitudeRadPerGrid(200);
    float num10 = num9 + num9;
    int num11 = 1;
    while (num10 - 1e-05f <= 1.5707964f) {
      _areaBoxesEx[num11] = new BPGratBox(0f, num9, 6.28318548f, num10);
      num11++;
      num9 += latitudeRadPerGrid;
      num10 += latitudeRadPerGrid;
    }

    // Rows below the equator are then added down to the end latitude. num13 starts at −1, so the
    // first of these rows goes to index num11, and the final band, which ends exactly at the end
    // latitude, takes the last index, whose successor is returned.
    float num12 = 0f - latitudeRadPerGrid;
    int num13 = -1;
    while (endLatitudeRad <= num12) {
      _areaBoxes[num11 - num13 - 1] = new BPGratBox(startLongitudeRad, num12, endLongitudeRad, num12 - latitudeRadPerGrid);
      _areaBoxesEx[num11 - num13 - 1] = new BPGratBox(0f, num12 + latitudeRadPerGrid, 6.28318548f, num12);
      num12 -= latitudeRadPerGrid;
      num13--;
    }

    _areaBoxes[num11 - num13 - 1] = new BPGratBox(startLongitudeRad, num12, endLongitudeRad, endLatitudeRad);
    _areaBoxesEx[num11 - num13 - 1] = new BPGratBox(0f, -1.5707964f, 6.28318548f, num12 + latitudeRadPerGrid);
    return num11 - num13;
  }
}
