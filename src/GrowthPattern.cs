/*
 * Base for growth patterns stored as binary data. Subclasses define Import and Export, and this
 * class wraps them to read a pattern from a Resources text asset or to write it to a file. A
 * missing asset or null byte data leaves the pattern unchanged, and SaveToFile creates or
 * overwrites the file.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public abstract class GrowthPattern
{
	public abstract void Import(BinaryReader r);

	public abstract void Export(BinaryWriter w);

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadFromAsset(string respath)
	{
		TextAsset textAsset = Resources.Load<TextAsset>(respath);
		if (textAsset != null)
		{
			this.LoadFromAsset(textAsset);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadFromAsset(TextAsset textAsset)
	{
		if (textAsset != null && textAsset.bytes != null)
		{
			byte[] bytes = textAsset.bytes;
			using (MemoryStream memoryStream = new MemoryStream(bytes))
			{
				using (BinaryReader binaryReader = new BinaryReader(memoryStream))
				{
					this.Import(binaryReader);
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveToFile(string filename)
	{
		using (FileStream fileStream = new FileStream(filename, FileMode.Create, FileAccess.Write))
		{
			using (BinaryWriter binaryWriter = new BinaryWriter(fileStream))
			{
				this.Export(binaryWriter);
			}
		}
	}
}
