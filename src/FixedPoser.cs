/*
 * Copies another poser's local position and rotation on each Calculate, and also its clip planes
 * and field of view unless overrideParams is set; it does nothing while fix is null.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
public class FixedPoser : CameraPoser
{
    public CameraPoser fix;
    public bool overrideParams;
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override void Calculate()
    {
        if (fix != null)
        {
            if (!overrideParams)
            {
                nearClip = fix.nearClip;
                farClip = fix.farClip;
                fieldOfView = fix.fieldOfView;
            }
            localPosition = fix.localPosition;
            localEulerAngles = fix.localEulerAngles;
            localRotation = fix.localRotation;
        }
    }
}
