/*
 * Keeps a camera pose and a camera-lock flag in static fields shared by every instance, beside a
 * per-instance active flag.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
public class PlayerAction_Test : PlayerAction { public static CameraPose camPose; public bool active; public static bool lockCam;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void GameTick(long timei){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PlayerAction_Test(){}
}
