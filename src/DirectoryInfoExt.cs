using System;
using System.IO;

public static class DirectoryInfoExt
{
	// The files of the folder that match the pattern, in the order of their names; none when the folder is missing.
	public static FileInfo[] GetFiles(DirectoryInfo dir, string searchPattern, SearchOption option)
	{
		if (dir == null || !dir.Exists)
		{
			return new FileInfo[0];
		}
		FileInfo[] files = dir.GetFiles(searchPattern, option);
		Array.Sort(files, (a, b) => string.CompareOrdinal(a.Name, b.Name));
		return files;
	}
}
