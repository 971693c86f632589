/*
 * Compresses and decompresses whole files' bytes (a game save) for the editor tools: deflate, the big form
 * at the smallest size.
 */
using System.IO;
using System.IO.Compression;

public class TwinDataPool
{
	public byte[] Compress(byte[] data)
	{
		return TwinDataPool.Deflate(data, CompressionLevel.Fastest);
	}

	public byte[] BigCompress(byte[] data)
	{
		return TwinDataPool.Deflate(data, CompressionLevel.SmallestSize);
	}

	public byte[] Decompress(byte[] data)
	{
		using (MemoryStream output = new MemoryStream())
		{
			using (DeflateStream deflate = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
			{
				deflate.CopyTo(output);
			}
			return output.ToArray();
		}
	}

	private static byte[] Deflate(byte[] data, CompressionLevel level)
	{
		using (MemoryStream output = new MemoryStream())
		{
			using (DeflateStream deflate = new DeflateStream(output, level))
			{
				deflate.Write(data, 0, data.Length);
			}
			return output.ToArray();
		}
	}
}
