// Part of the stand-in for the Unity engine: the PNG and JPEG encoding and PNG decoding behind Texture2D.EncodeToPNG/EncodeToJPG/LoadImage.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    internal static class ImageCodec
    {
        static byte B(float v) => (byte)Math.Clamp((int)Math.Round(v * 255f), 0, 255);

        // ---- PNG: 8-bit RGBA, rows top to bottom (Unity's row 0 is the bottom one).

        static uint[] crcTable;

        static uint Crc(byte[] data, int start, int count)
        {
            if (crcTable == null)
            {
                var t = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    t[n] = c;
                }
                crcTable = t;
            }
            uint crc = 0xFFFFFFFFu;
            for (int i = start; i < start + count; i++) crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFFu;
        }

        public static uint Crc32(byte[] data) => Crc(data, 0, data.Length);

        static void WriteBE(Stream s, uint v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }
        static int ReadBE(byte[] d, int p) => (d[p] << 24) | (d[p + 1] << 16) | (d[p + 2] << 8) | d[p + 3];

        static void Chunk(Stream s, string type, byte[] body)
        {
            var buf = new byte[4 + body.Length];
            for (int i = 0; i < 4; i++) buf[i] = (byte)type[i];
            Array.Copy(body, 0, buf, 4, body.Length);
            WriteBE(s, (uint)body.Length);
            s.Write(buf, 0, buf.Length);
            WriteBE(s, Crc(buf, 0, buf.Length));
        }

        public static byte[] EncodePng(int width, int height, Color[] pixels)
        {
            var raw = new byte[(width * 4 + 1) * height];
            int p = 0;
            for (int row = height - 1; row >= 0; row--)
            {
                raw[p++] = 0;
                for (int x = 0; x < width; x++)
                {
                    Color c = pixels[row * width + x];
                    raw[p++] = B(c.r); raw[p++] = B(c.g); raw[p++] = B(c.b); raw[p++] = B(c.a);
                }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
            var ihdr = new MemoryStream();
            WriteBE(ihdr, (uint)width); WriteBE(ihdr, (uint)height);
            ihdr.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            Chunk(png, "IHDR", ihdr.ToArray());
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        // Size of any PNG; pixels (bottom row first) for non-interlaced 8-bit grey, RGB, grey+alpha and RGBA ones, else null.
        public static bool TryDecodePng(byte[] d, out int width, out int height, out Color[] pixels)
        {
            width = height = 0; pixels = null;
            if (d.Length < 33 || d[0] != 137 || d[1] != 80 || d[2] != 78 || d[3] != 71) return false;
            width = ReadBE(d, 16); height = ReadBE(d, 20);
            int depth = d[24], colorType = d[25], interlace = d[28];
            int channels = colorType == 0 ? 1 : colorType == 2 ? 3 : colorType == 4 ? 2 : colorType == 6 ? 4 : 0;
            // Palette, 16-bit and interlaced PNGs end with true and null pixels here, whereas
            // Unity's LoadImage also decodes palette and interlaced images.
            if (depth != 8 || channels == 0 || interlace != 0) return true;
            try
            {
                var idat = new MemoryStream();
                for (int p = 8; p + 8 <= d.Length;)
                {
                    int len = ReadBE(d, p);
                    string type = System.Text.Encoding.ASCII.GetString(d, p + 4, 4);
                    if (type == "IDAT") idat.Write(d, p + 8, len);
                    if (type == "IEND") break;
                    p += 12 + len;
                }
                idat.Position = 0;
                var raw = new MemoryStream();
                using (var zs = new ZLibStream(idat, CompressionMode.Decompress)) zs.CopyTo(raw);
                byte[] r = raw.ToArray();
                int stride = width * channels;
                var prev = new byte[stride];
                var cur = new byte[stride];
                var result = new Color[width * height];
                for (int row = 0, p = 0; row < height; row++)
                {
                    int filter = r[p++];
                    for (int i = 0; i < stride; i++)
                    {
                        int a = i >= channels ? cur[i - channels] : 0, b = prev[i], c = i >= channels ? prev[i - channels] : 0;
                        int pred = filter switch
                        {
                            1 => a,
                            2 => b,
                            3 => (a + b) >> 1,
                            4 => Paeth(a, b, c),
                            _ => 0
                        };
                        cur[i] = (byte)(r[p++] + pred);
                    }
                    for (int x = 0; x < width; x++)
                    {
                        int o = x * channels;
                        float g = cur[o] / 255f;
                        Color col = channels switch
                        {
                            1 => new Color(g, g, g, 1f),
                            2 => new Color(g, g, g, cur[o + 1] / 255f),
                            3 => new Color(g, cur[o + 1] / 255f, cur[o + 2] / 255f, 1f),
                            _ => new Color(g, cur[o + 1] / 255f, cur[o + 2] / 255f, cur[o + 3] / 255f)
                        };
                        result[(height - 1 - row) * width + x] = col;
                    }
                    var t = prev; prev = cur; cur = t;
                }
                pixels = result;
            }
            catch (Exception) { pixels = null; }
            return true;
        }

        static int Paeth(int a, int b, int c)
        {
            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
        }

        /// <summary>
        /// Only the size is read from a baseline or progressive frame header, so JPEG pixels are
        /// never decoded here, whereas Unity's LoadImage decodes JPEG pixel data as well.
        /// </summary>
        public static bool TryJpegSize(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
            for (int p = 2; p + 9 < d.Length;)
            {
                if (d[p] != 0xFF) { p++; continue; }
                int marker = d[p + 1];
                int len = (d[p + 2] << 8) | d[p + 3];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    height = (d[p + 5] << 8) | d[p + 6];
                    width = (d[p + 7] << 8) | d[p + 8];
                    return true;
                }
                p += 2 + len;
            }
            return false;
        }

        // ---- JPEG: baseline, YCbCr 4:4:4, the standard quantisation tables scaled by quality, and Huffman
        // tables that give every symbol a fixed-length code (valid, if not the smallest output).

        static readonly byte[] ZigZag =
        {
            0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5, 12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28,
            35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51, 58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63
        };

        static readonly byte[] LumQ =
        {
            16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55, 14, 13, 16, 24, 40, 57, 69, 56, 14, 17, 22, 29, 51, 87, 80, 62,
            18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92, 49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99
        };

        static readonly byte[] ChrQ =
        {
            17, 18, 24, 47, 99, 99, 99, 99, 18, 21, 26, 66, 99, 99, 99, 99, 24, 26, 56, 99, 99, 99, 99, 99, 47, 66, 99, 99, 99, 99, 99, 99,
            99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99
        };

        sealed class BitWriter
        {
            public readonly MemoryStream Out = new MemoryStream();
            int acc, count;

            public void Write(int bits, int length)
            {
                for (int i = length - 1; i >= 0; i--)
                {
                    acc = (acc << 1) | ((bits >> i) & 1);
                    if (++count == 8) { Emit(); }
                }
            }

            void Emit()
            {
                Out.WriteByte((byte)acc);
                if (acc == 0xFF) Out.WriteByte(0);
                acc = 0; count = 0;
            }

            public void Flush() { while (count != 0) Write(1, 1); }
        }

        static int Category(int v) { v = Math.Abs(v); int n = 0; while (v != 0) { n++; v >>= 1; } return n; }

        public static byte[] EncodeJpg(int width, int height, Color[] pixels, int quality)
        {
            quality = Math.Clamp(quality, 1, 100);
            int scale = quality < 50 ? 5000 / quality : 200 - quality * 2;
            var qt = new int[2][];
            for (int t = 0; t < 2; t++)
            {
                qt[t] = new int[64];
                for (int i = 0; i < 64; i++) qt[t][i] = Math.Clamp(((t == 0 ? LumQ : ChrQ)[i] * scale + 50) / 100, 1, 255);
            }

            // AC symbols: end of block, sixteen zeros, and run/size for runs 0-15 and sizes 1-10, 8-bit codes each.
            var acSymbols = new byte[162];
            acSymbols[0] = 0x00; acSymbols[1] = 0xF0;
            for (int run = 0, k = 2; run < 16; run++)
                for (int size = 1; size <= 10; size++) acSymbols[k++] = (byte)((run << 4) | size);
            var acCode = new int[256];
            for (int i = 0; i < acSymbols.Length; i++) acCode[acSymbols[i]] = i;

            var o = new MemoryStream();
            void Marker(int m, byte[] body) { o.WriteByte(0xFF); o.WriteByte((byte)m); o.WriteByte((byte)((body.Length + 2) >> 8)); o.WriteByte((byte)(body.Length + 2)); o.Write(body, 0, body.Length); }

            o.WriteByte(0xFF); o.WriteByte(0xD8);
            Marker(0xE0, new byte[] { (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 });
            for (int t = 0; t < 2; t++)
            {
                var body = new byte[65];
                body[0] = (byte)t;
                for (int i = 0; i < 64; i++) body[1 + i] = (byte)qt[t][ZigZag[i]];
                Marker(0xDB, body);
            }
            Marker(0xC0, new byte[] { 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 3, 1, 0x11, 0, 2, 0x11, 1, 3, 0x11, 1 });
            for (int t = 0; t < 2; t++)
            {
                var dc = new byte[1 + 16 + 12];
                dc[0] = (byte)t; dc[4] = 12;
                for (int i = 0; i < 12; i++) dc[17 + i] = (byte)i;
                Marker(0xC4, dc);
                var ac = new byte[1 + 16 + 162];
                ac[0] = (byte)(0x10 | t); ac[8] = 162;
                Array.Copy(acSymbols, 0, ac, 17, 162);
                Marker(0xC4, ac);
            }
            Marker(0xDA, new byte[] { 3, 1, 0x00, 2, 0x11, 3, 0x11, 0, 63, 0 });

            var bw = new BitWriter();
            var cos = new double[8, 8];
            for (int x = 0; x < 8; x++)
                for (int u = 0; u < 8; u++) cos[x, u] = Math.Cos((2 * x + 1) * u * Math.PI / 16) * (u == 0 ? Math.Sqrt(0.125) : 0.5);
            var block = new double[3][] { new double[64], new double[64], new double[64] };
            var tmp = new double[64];
            var prevDc = new int[3];
            for (int by = 0; by < height; by += 8)
                for (int bx = 0; bx < width; bx += 8)
                {
                    for (int y = 0; y < 8; y++)
                        for (int x = 0; x < 8; x++)
                        {
                            int px = Math.Min(bx + x, width - 1), py = height - 1 - Math.Min(by + y, height - 1);
                            Color c = pixels[py * width + px];
                            double r = B(c.r), g = B(c.g), b = B(c.b);
                            block[0][y * 8 + x] = 0.299 * r + 0.587 * g + 0.114 * b - 128;
                            block[1][y * 8 + x] = -0.168736 * r - 0.331264 * g + 0.5 * b;
                            block[2][y * 8 + x] = 0.5 * r - 0.418688 * g - 0.081312 * b;
                        }
                    for (int comp = 0; comp < 3; comp++)
                    {
                        double[] s = block[comp];
                        for (int y = 0; y < 8; y++)
                            for (int u = 0; u < 8; u++)
                            {
                                double sum = 0;
                                for (int x = 0; x < 8; x++) sum += s[y * 8 + x] * cos[x, u];
                                tmp[y * 8 + u] = sum;
                            }
                        var q = new int[64];
                        int[] table = qt[comp == 0 ? 0 : 1];
                        for (int v = 0; v < 8; v++)
                            for (int u = 0; u < 8; u++)
                            {
                                double sum = 0;
                                for (int y = 0; y < 8; y++) sum += tmp[y * 8 + u] * cos[y, v];
                                q[v * 8 + u] = (int)Math.Round(sum / table[v * 8 + u]);
                            }
                        int diff = q[0] - prevDc[comp];
                        prevDc[comp] = q[0];
                        int cat = Category(diff);
                        bw.Write(cat, 4);
                        if (cat > 0) bw.Write(diff >= 0 ? diff : diff + (1 << cat) - 1, cat);
                        int zeros = 0;
                        for (int i = 1; i < 64; i++)
                        {
                            int v = Math.Clamp(q[ZigZag[i]], -1023, 1023);
                            if (v == 0) { zeros++; continue; }
                            while (zeros >= 16) { bw.Write(acCode[0xF0], 8); zeros -= 16; }
                            int size = Category(v);
                            bw.Write(acCode[(zeros << 4) | size], 8);
                            bw.Write(v >= 0 ? v : v + (1 << size) - 1, size);
                            zeros = 0;
                        }
                        if (zeros > 0) bw.Write(acCode[0x00], 8);
                    }
                }
            bw.Flush();
            bw.Out.WriteTo(o);
            o.WriteByte(0xFF); o.WriteByte(0xD9);
            return o.ToArray();
        }
    }
}
