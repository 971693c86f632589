using System.IO;

public static class Propackage
{
	// The path of a package file: a rooted path stays as it is, a relative one is taken under rootPath.
	public static string GetPBCombinePath(string path, string rootPath)
	{
		string sysPath = path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
		if (Path.IsPathRooted(sysPath) || string.IsNullOrEmpty(rootPath))
		{
			return sysPath;
		}
		string sysRoot = rootPath.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
		return Path.Combine(sysRoot, sysPath.TrimStart(Path.DirectorySeparatorChar));
	}
}
