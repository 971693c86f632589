/*
 * Hooks Unity's per-camera callbacks for the main camera. Before culling it places the mecha's
 * pocket camera before or behind this camera by the far plane, then copies the field of view
 * across. After rendering it calls two static handler chains in order. _camera is filled in Awake,
 * and every callback after that reads it.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;


public partial class MainCamera : MonoBehaviour
{
    /// <summary>
    /// Filled in Awake; proj and the callbacks dereference it.
    /// </summary>
    public Camera _camera;
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void Awake()
    {
        this._camera = this.GetComponent<Camera>();
    }

    /// <summary>
    /// Static, so subscribers from any object share one chain, and each stays referenced until it
    /// is removed.
    /// </summary>
    static Action<Camera> postRenderHandler;
    static Action<Camera> postRenderLateHandler;
    public static event Action<Camera> onPostRender
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        add { postRenderHandler += value; }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        remove { postRenderHandler -= value; }
    }
    public static event Action<Camera> onPostRenderLate
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        add { postRenderLateHandler += value; }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        remove { postRenderLateHandler -= value; }
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnPreCull()
    {
        // A camera with a higher depth draws later: with the main camera at depth 0 and a far
        // plane of 1000, the pocket camera gets depth 1; with a far plane of 200 or less it gets
        // -1.
        if (GameMain.mainPlayer != null && GameCamera.sceneIndex == GameCamera.GAME_SCENE && GameMain.mainPlayer.mecha != null)
            GameMain.mainPlayer.mecha.pocketCamera.depth = (proj.zfar > 200 ? _camera.depth + 1 : _camera.depth - 1);
        OnPreCullLate();
    }
    // The projection the camera draws with: its near and far planes.
    public struct Projection
    {
        public float znear;
        public float zfar;
    }

    /// <summary>
    /// A fresh value is built on each read from the camera's current planes.
    /// </summary>
    public Projection proj => new Projection { znear = _camera.nearClipPlane, zfar = _camera.farClipPlane };

    // After the pocket camera is put before or behind: the pocket camera sees through the main camera's lens.
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnPreCullLate()
    {
        Camera pocket = (GameMain.mainPlayer != null && GameMain.mainPlayer.mecha != null) ? GameMain.mainPlayer.mecha.pocketCamera : null;
        if (pocket != null)
        {
            pocket.fieldOfView = _camera.fieldOfView;
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnPostRender()
    {
        // Normal handlers run before late handlers, each given this camera; an empty chain is
        // skipped.
        MainCamera.postRenderHandler?.Invoke(_camera);
        MainCamera.postRenderLateHandler?.Invoke(_camera);
    }
}
