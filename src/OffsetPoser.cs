/*
 * Holds a local position and Euler angles that other code writes, and on Calculate turns them into
 * the poser's local position and rotation. The offset, yaw, pitch and roll properties read and
 * write single components of those two fields. normal and sync are only stored here.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class OffsetPoser : CameraPoser {
    public Vector3 position;
    public Vector3 eulerAngles;
    // 目标处的地表法线
    public Vector3 normal = Vector3.up;
    // 下一次计算时与目标同步
    public bool sync;
    /// <summary>
    /// Setting any of these changes the field behind it, so the next Calculate uses the new value.
    /// </summary>
    public float xOffset { 
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => position.x;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => position.x = value;
    }
    public float yOffset { 
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => position.y;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => position.y = value;
    }
    public float zOffset { 
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => position.z;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => position.z = value;
    }
    public float yaw {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.eulerAngles.y;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this.eulerAngles.y = value;
    }
    public float pitch {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.eulerAngles.x;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this.eulerAngles.x = value;
    }
    public float roll {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => this.eulerAngles.z;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => this.eulerAngles.z = value;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override void Calculate()
    {
        this.localPosition = position;
        // Unity applies the angles about z, then x, then y.
        this.localRotation = Quaternion.Euler(eulerAngles);
    }
}
