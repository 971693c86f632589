/*
 * Keeps the main camera away from a sphere of radius newR (scaled by the camera's lossy scale when
 * scaleCoef is set) around it, based on the posed point. When Aux.RadiusSphere reports a hit more
 * than 0.2 from that point, the point is pushed back from the hit by clampRadius plus a soft term
 * that grows with the blackboard scale and shrinks with oldR; unless overrideCoef is set, the main
 * camera is then moved there. The poser does nothing while its camera is disabled or combat is on.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
public class SphereCollisionPoser : CameraPoser
{
    public CameraPoser prevPoser;

    public float clampRadius = 2f;

    public float softDistance = 3.5f;

    [Header("结果调试")]
    public float oldR;

    public float newR;

    // Whether the poser only notes its scale and leaves the camera where it is.
    public bool overrideCoef;

    // Whether the radius follows the camera's scale.
    public bool scaleCoef;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Calculate()
    {
        if (!camera.enabled || UICombatWarning.isCombat)
        {
            return;
        }
        // The posed point includes the blackboard translation turned by the pose rotation.
        Vector3 pos = pose.position + pose.rotation * blackBoard.translation;
        // The direction is normalized and multiplied by 10, so the scale below works out to
        // farClipPlane / 2000 / 10 capped at 1: a far clip of 10000 gives 0.5.
        VectorLF3 scaledDir = pose.rotation * ((VectorLF3)(camera.transform.position - GameCamera.main.transform.position)).normalized * 10.0;
        blackBoard.scale = Mathf.Min(1.0f, GameCamera.main.farClipPlane / 2000.0f / (float)scaledDir.magnitude);
        // The reset of a NaN or tiny scale applies only when overrideCoef is set.
        if (overrideCoef)
        {
            if (float.IsNaN(blackBoard.scale) || blackBoard.scale < 0.01)
            {
                blackBoard.scale = 1.0f;
            }
        }

        Transform camTrans = GameCamera.main.transform;
        Vector3 camOffset = pos - camTrans.position;
        // oldR is reset to −1 before RadiusSphere writes it through its out parameter.
        oldR = -1f;
        Vector3 clampedPos = pos;
        Color lineColor = Color.yellow;
        float radius = newR;
        if (scaleCoef)
        {
            radius *= camTrans.lossyScale.x;
        }
        if (Aux.RadiusSphere(camTrans.position, radius, pos, out Vector3 hitPoint, out oldR) && (hitPoint - pos).magnitude > 0.2f)
        {
            // Push-back example: scale 0.5 gives ln 1.5 ≈ 0.405, times softDistance 3.5 ≈ 1.42,
            // with oldR 0 and clampRadius 2 the point moves about 3.42 units away from the hit.
            clampedPos = pos - (hitPoint - pos).normalized * (clampRadius + softDistance * (float)Mathf.Log((float)blackBoard.scale + 1f) * (1f - oldR));
            lineColor = Color.red;
        }
        if (!overrideCoef)
        {
            camTrans.position = clampedPos;
        }
        // Debug line is yellow without a hit and red when the position was clamped; a duration of
        // 0 draws it for one frame.
        Debug.DrawLine(camTrans.position, camTrans.position + camTrans.rotation * camOffset, lineColor, 0f, false);
    }
}
