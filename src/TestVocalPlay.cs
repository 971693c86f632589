/*
 * Unity component holding a GUISkin and a WarningSystem reference set in the Inspector. Unity
 * calls its Start message once before the first frame and its Update message every frame.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestVocalPlay : MonoBehaviour
{
    public GUISkin gskin;

    public WarningSystem warningSystem;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {

    }
}
