/*
 * Takes a JPEG screenshot in two steps counted by tick. PrepareHDScreenshot stores the size and
 * names, sets preparing and raises tick. At tick 1 CaptureHDScreenshot records the active render
 * texture and hides the cursor. The next Update moves tick to 2, when the recorded frame is
 * scaled, encoded and written under a Screenshots folder, the render texture is restored, tick and
 * preparing are cleared and the cursor is shown. ConvertToGammaSpace stands apart and returns a
 * shader-processed copy of a texture.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Rendering;
using Object = UnityEngine.Object;

[Serializable]
public partial class HDScreenshot
{
    public bool preparing;

    public int tick;

    public int targetWidth;
    public int targetHeight;

    public string saveName;
    public string savePath;

    public RenderTexture mainRT;

    // Drops the capture in progress; the frame held is not ours to release.
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnDestroy()
    {
        preparing = false;
        tick = 0;
        mainRT = null;
    }

    // The frame after the capture was prepared, the picture is taken.
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void Update()
    {
        if (preparing && tick == 1)
        {
            tick++;
            CaptureHDScreenshot();
        }
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void LateUpdate()
    {
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void PrepareHDScreenshot(int _width, int _height, string _filename, string _path)
    {
        saveName = _filename;
        savePath = _path;
        targetWidth = _width;
        targetHeight = _height;
        preparing = true;
        // From tick 0 this makes tick 1, so both calls below only record the frame. A request made
        // while one is pending makes tick 2, so the first call writes the file at once and the
        // second finds tick 0.
        tick++;
        CaptureHDScreenshot();
        CaptureHDScreenshot();
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void CaptureHDScreenshot()
    {
        if (tick == 1)
        {
            mainRT = RenderTexture.active;
            DSPCursor.visible = false;
            return;
        }
        // Only reached with tick 2, which this class sets in Update or through a second pending
        // request.
        if (tick == 2)
        {
            Texture2D texture2D = GetScreenshotTexture();
            byte[] bytes = texture2D.EncodeToJPG();
            string finalPath = Path.Combine(savePath, "Screenshots");
            // The name is the whole seconds since the Unix epoch read from the local clock, plus
            // .jpeg. Two captures in one second get the same name, and File.WriteAllBytes replaces
            // the earlier file.
            string str1 = (int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds + ".jpeg";
            if (!Directory.Exists(finalPath))
            {
                Directory.CreateDirectory(finalPath);
            }
            File.WriteAllBytes(Path.Combine(finalPath, str1), bytes);
            // The texture made by GetScreenshotTexture is owned here and destroyed once its bytes
            // are written.
            UnityEngine.Object.Destroy(texture2D);
            RenderTexture.active = mainRT;
            tick = 0;
            preparing = false;
            DSPCursor.visible = true;
        }
    }
    // Scales the frame held when the capture began (the screen when that was null) to the target
    // size through a temporary render texture and reads it back into a new texture.
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public Texture2D GetScreenshotTexture()
    {
        // A width or height of zero or less falls back to the screen's size.
        int width = targetWidth > 0 ? targetWidth : Screen.width;
        int height = targetHeight > 0 ? targetHeight : Screen.height;
        RenderTexture temporary = RenderTexture.GetTemporary(width, height, 24);
        Graphics.Blit(mainRT, temporary);
        RenderTexture.active = temporary;
        Texture2D texture2D = new Texture2D(width, height, TextureFormat.RGB24, false)
        {
            name = saveName
        };
        texture2D.ReadPixels(new Rect(0f, 0f, (float)width, (float)height), 0, 0);
        texture2D.Apply();
        // The active render texture returns to the one recorded at tick 1 before the temporary is
        // released; the caller owns the returned texture.
        RenderTexture.active = mainRT;
        RenderTexture.ReleaseTemporary(temporary);
        return texture2D;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Texture2D ConvertToGammaSpace(Texture2D texture)
    {
        RenderTexture temporary = RenderTexture.GetTemporary(texture.width, texture.height);

        // The material exists only for this blit and is destroyed right after it.
        var material = new Material(Shader.Find("Hidden/ConvertToGamma"));
        Graphics.Blit(texture, temporary, material);

        Object.DestroyImmediate(material);
        material = null;

        // The active render texture is saved and restored around the readback; the caller owns the
        // returned texture, which keeps the source's size and name.
        RenderTexture active = RenderTexture.active;
        RenderTexture.active = temporary;
        Texture2D texture2D = new Texture2D(texture.width, texture.height)
        {
            name = texture.name
        };
        texture2D.ReadPixels(new Rect(0f, 0f, (float)temporary.width, (float)temporary.height), 0, 0);
        texture2D.Apply();
        RenderTexture.active = active;
        RenderTexture.ReleaseTemporary(temporary);
        return texture2D;
    }
}
