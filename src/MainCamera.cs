using System;
using System.Runtime.CompilerServices;
using UnityEngine;


public partial class MainCamera : MonoBehaviour
{
    public Camera _camera;
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void Awake()
    {
        this._camera = this.GetComponent<Camera>();
    }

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
        if (GameMain.mainPlayer != null && GameCamera.sceneIndex == GameCamera.GAME_SCENE && GameMain.mainPlayer.mecha != null)
            GameMain.mainPlayer.mecha.pocketCamera.depth = (proj.zfar > 200 ? _camera.depth + 1 : _camera.depth - 1);
        OnPreCullLate();
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnPostRender()
    {
        MainCamera.postRenderHandler?.Invoke(_camera);
        MainCamera.postRenderLateHandler?.Invoke(_camera);
    }
}
