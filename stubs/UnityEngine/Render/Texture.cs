// Part of the stand-in for the Unity engine: textures (Texture, Texture2D with a real pixel array, Cubemap, RenderTexture), Sprite and their enums.
using System;

namespace UnityEngine
{
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }

    public enum TextureFormat
    {
        Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12,
        RGBA4444 = 13, BGRA32 = 14, RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20, R8 = 63
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7,
        ARGB2101010 = 8, DefaultHDR = 9, ARGB64 = 10, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15,
        R8 = 16, ARGBInt = 17, RGInt = 18, RInt = 19, BGRA32 = 20, RGB111110Float = 22, RG32 = 23, RGBAUShort = 24, RG16 = 25
    }

    public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        /// <summary>
        /// Both wrapModeU and wrapModeV read and write the single wrapMode, so setting one also
        /// changes the other, unlike Unity, where the two axes are kept apart.
        /// </summary>
        public TextureWrapMode wrapModeU { get => wrapMode; set => wrapMode = value; }
        public TextureWrapMode wrapModeV { get => wrapMode; set => wrapMode = value; }
        public int anisoLevel { get; set; } = 1;
        public float mipMapBias { get; set; }
        /// <summary>
        /// Always 1 in this stub, even for a texture built with a mip chain, where Unity counts
        /// every mip level.
        /// </summary>
        public virtual int mipmapCount => 1;
        public Vector2 texelSize => new Vector2(width > 0 ? 1f / width : 0f, height > 0 ? 1f / height : 0f);
        /// <summary>
        /// Always IntPtr.Zero here, as no GPU resource exists; Unity returns the native graphics
        /// API handle.
        /// </summary>
        public IntPtr GetNativeTexturePtr() => IntPtr.Zero;
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        byte[] imageBytes;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            format = textureFormat;
            Reinitialize(width, height);
        }

        public TextureFormat format { get; private set; }
        public bool isReadable { get; private set; } = true;
        public override int width { get => base.width; set => Reinitialize(value, height); }
        public override int height { get => base.height; set => Reinitialize(width, value); }
        // The bytes last given to LoadImage.
        internal byte[] rawImageData => imageBytes;

        public bool Reinitialize(int width, int height)
        {
            base.width = Math.Max(0, width);
            base.height = Math.Max(0, height);
            pixels = new Color[base.width * base.height];
            return true;
        }

        public bool Reinitialize(int width, int height, TextureFormat format, bool hasMipMap) { this.format = format; return Reinitialize(width, height); }
        public bool Resize(int width, int height) => Reinitialize(width, height);
        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) => Reinitialize(width, height, format, hasMipMap);

        int Index(int x, int y)
        {
            int w = base.width, h = base.height;
            if (wrapMode == TextureWrapMode.Repeat) { x = ((x % w) + w) % w; y = ((y % h) + h) % h; }
            else { x = Math.Clamp(x, 0, w - 1); y = Math.Clamp(y, 0, h - 1); }
            return y * w + x;
        }

        public Color GetPixel(int x, int y) => Readable.Length == 0 ? default(Color) : pixels[Index(x, y)];
        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < base.width && y < base.height) Readable[y * base.width + x] = color;
        }

        public Color GetPixelBilinear(float u, float v)
        {
            if (pixels.Length == 0) return default(Color);
            float fx = u * base.width - 0.5f, fy = v * base.height - 0.5f;
            int x0 = (int)Math.Floor(fx), y0 = (int)Math.Floor(fy);
            float tx = fx - x0, ty = fy - y0;
            Color a = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx);
            Color b = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
            return Color.Lerp(a, b, ty);
        }

        public Color[] GetPixels() => (Color[])Readable.Clone();
        public Color[] GetPixels(int miplevel) => GetPixels();
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    block[j * blockWidth + i] = GetPixel(x + i, y + j);
            return block;
        }

        public void SetPixels(Color[] colors) => SetPixels(0, 0, base.width, base.height, colors);
        public void SetPixels(Color[] colors, int miplevel) => SetPixels(colors);
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            if (colors == null || colors.Length < blockWidth * blockHeight) throw new ArgumentException("Array size must be at least width*height");
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }

        public Color32[] GetPixels32()
        {
            var a = new Color32[Readable.Length];
            for (int i = 0; i < a.Length; i++) a[i] = pixels[i];
            return a;
        }

        public void SetPixels32(Color32[] colors)
        {
            Color[] p = Readable;
            if (colors == null || colors.Length < p.Length) throw new ArgumentException("Array size must be at least width*height");
            for (int i = 0; i < p.Length; i++) p[i] = colors[i];
        }

        // On a GPU Apply uploads the pixels; here the pixel array is the texture, so what remains is giving up readability.
        public void Apply() { Apply(true, false); }
        public void Apply(bool updateMipmaps) { Apply(updateMipmaps, false); }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { if (makeNoLongerReadable) isReadable = false; }

        Color[] Readable => isReadable ? pixels : throw new InvalidOperationException("Texture '" + name + "' is not readable");

        // Copies from the active render target. Nothing is ever rendered, so the region read is blank.
        public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, true); }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            int w = (int)source.width, h = (int)source.height;
            for (int j = 0; j < h; j++)
                for (int i = 0; i < w; i++)
                    SetPixel(destX + i, destY + j, new Color(0f, 0f, 0f, 1f));
        }

        // Keeps the bytes; takes the size from a PNG or JPEG header and the pixels from a plain 8-bit PNG.
        public bool LoadImage(byte[] data) => LoadImage(data, false);
        /// <summary>
        /// Returns true for any non-empty array, even bytes that are neither PNG nor JPEG, which
        /// keep the old size and pixels, while Unity returns false for data it cannot decode.
        /// </summary>
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            if (data == null || data.Length == 0) return false;
            if (ImageCodec.TryDecodePng(data, out int w, out int h, out Color[] decoded))
            {
                Reinitialize(w, h);
                if (decoded != null) pixels = decoded;
            }
            else if (ImageCodec.TryJpegSize(data, out w, out h)) Reinitialize(w, h);
            format = TextureFormat.RGBA32;
            imageBytes = (byte[])data.Clone();
            isReadable = !markNonReadable;
            return true;
        }

        public byte[] EncodeToPNG() => ImageCodec.EncodePng(base.width, base.height, Readable);
        public byte[] EncodeToJPG() => EncodeToJPG(75);
        public byte[] EncodeToJPG(int quality) => ImageCodec.EncodeJpg(base.width, base.height, Readable, quality);
    }

    public class Cubemap : Texture
    {
        readonly Color[][] faces = new Color[6][];

        public Cubemap(int width, TextureFormat textureFormat, bool mipChain)
        {
            this.width = this.height = width;
            format = textureFormat;
            for (int i = 0; i < 6; i++) faces[i] = new Color[width * width];
        }

        public TextureFormat format { get; private set; }
        public Color GetPixel(CubemapFace face, int x, int y) => faces[(int)face][Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
        public void SetPixel(CubemapFace face, int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) faces[(int)face][y * width + x] = color; }
        public void Apply() { }
    }

    public enum CubemapFace { Unknown = -1, PositiveX = 0, NegativeX = 1, PositiveY = 2, NegativeY = 3, PositiveZ = 4, NegativeZ = 5 }

    public class RenderTexture : Texture
    {
        bool created;

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default, RenderTextureReadWrite.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth, format, RenderTextureReadWrite.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, int mipCount) : this(width, height, depth, format, RenderTextureReadWrite.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format == RenderTextureFormat.Default ? RenderTextureFormat.ARGB32 : format;
            sRGB = readWrite == RenderTextureReadWrite.sRGB;
        }

        public static RenderTexture active { get; set; }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public bool sRGB { get; private set; }
        public int antiAliasing { get; set; } = 1;
        public bool enableRandomWrite { get; set; }
        public bool useMipMap { get; set; }
        public bool autoGenerateMips { get; set; } = true;
        public bool isPowerOfTwo { get; set; }
        public int volumeDepth { get; set; } = 1;

        public bool Create() { created = true; return true; }
        public void Release() { created = false; }
        public bool IsCreated() => created;
        public void DiscardContents() { }
        public void MarkRestoreExpected() { }

        public static RenderTexture GetTemporary(int width, int height) => GetTemporary(width, height, 0, RenderTextureFormat.Default, RenderTextureReadWrite.Default, 1);
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) => GetTemporary(width, height, depthBuffer, RenderTextureFormat.Default, RenderTextureReadWrite.Default, 1);
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) => GetTemporary(width, height, depthBuffer, format, RenderTextureReadWrite.Default, 1);
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite) => GetTemporary(width, height, depthBuffer, format, readWrite, 1);
        /// <summary>
        /// Builds and creates a new texture on every call, where Unity hands back a pooled texture
        /// when a matching one is free; ReleaseTemporary here only marks it released.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite, int antiAliasing)
        {
            var rt = new RenderTexture(width, height, depthBuffer, format, readWrite) { antiAliasing = antiAliasing };
            rt.Create();
            return rt;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (temp == null) return;
            temp.Release();
            if (ReferenceEquals(active, temp)) active = null;
        }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            var s = new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit };
            // Sprite.pivot is in pixels; Create takes it normalized.
            s.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            return s;
        }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        /// <summary>
        /// Always zero here, while Unity returns the border set for the sprite.
        /// </summary>
        public Vector4 border => Vector4.zero;

        public Bounds bounds
        {
            get
            {
                float ppu = pixelsPerUnit != 0f ? pixelsPerUnit : 100f;
                var size = new Vector3(rect.width / ppu, rect.height / ppu, 0f);
                var center = new Vector3((rect.width * 0.5f - pivot.x) / ppu, (rect.height * 0.5f - pivot.y) / ppu, 0f);
                return new Bounds(center, size);
            }
        }
    }
}
