using System;
using System.IO;
using UnityEngine;

public static class UIBlueprintHelper
{
	public const string kBlueprintExtension = ".blueprint";

	public const string kMetaFileName = "__META.json";

	public static string ToSysPath(string path)
	{
		if (string.IsNullOrEmpty(path))
		{
			return "";
		}
		char sep = Path.DirectorySeparatorChar;
		string sysPath = path.Replace('\\', sep).Replace('/', sep);
		string doubled = new string(sep, 2);
		while (sysPath.IndexOf(doubled, StringComparison.Ordinal) >= 0)
		{
			sysPath = sysPath.Replace(doubled, sep.ToString());
		}
		return sysPath;
	}

	// Each folder keeps its own header in __META.json.
	public static string MetaFilePathForDir(string dir)
	{
		return Path.Combine(UIBlueprintHelper.SYSFilePathForDir(dir), UIBlueprintHelper.kMetaFileName);
	}

	public static bool MetaFileExists(string dir)
	{
		return File.Exists(UIBlueprintHelper.MetaFilePathForDir(dir));
	}

	// The blueprint in the file, or null when there is none or it can't be read.
	public static BlueprintData LoadBlueprint(string path)
	{
		string sysPath = UIBlueprintHelper.ToSysPath(path);
		if (!File.Exists(sysPath))
		{
			return null;
		}
		try
		{
			BlueprintData blueprint = JsonUtility.FromJson<BlueprintData>(File.ReadAllText(sysPath));
			if (blueprint != null)
			{
				blueprint.shortName = blueprint.shortName ?? "";
				blueprint.desc = blueprint.desc ?? "";
				blueprint.icons = UIBlueprintHelper.FiveIcons(blueprint.icons);
			}
			return blueprint;
		}
		catch (Exception)
		{
			return null;
		}
	}

	public static BlueprintData CreateBlueprintBase()
	{
		BlueprintData blueprint = new BlueprintData();
		blueprint.shortName = "";
		blueprint.desc = "";
		blueprint.icons = new int[5];
		blueprint.timestamp = DateTime.Now.Ticks;
		return blueprint;
	}

	// Writes the blueprint and, when given, its header beside it; false when the file exists and may not be
	// overwritten, or when writing fails.
	public static bool SaveBlueprintToPath(BlueprintData blueprint, string path, BlueprintBookHeader meta, bool overwrite = false)
	{
		string sysPath = UIBlueprintHelper.ToSysPath(path);
		if (blueprint == null || sysPath.Length == 0 || (!overwrite && File.Exists(sysPath)))
		{
			return false;
		}
		try
		{
			UIBlueprintHelper.CreateParentDirectory(sysPath);
			File.WriteAllText(sysPath, JsonUtility.ToJson(blueprint));
			if (meta != null)
			{
				UIBlueprintHelper.WriteHeader(UIBlueprintHelper.ExtraMetadataPathFor(sysPath), meta);
			}
			return true;
		}
		catch (IOException)
		{
			return false;
		}
		catch (UnauthorizedAccessException)
		{
			return false;
		}
	}

	// The header of the folder (from its __META.json), or null when the folder has none.
	public static BlueprintBookHeader GetShortMetadataForBlueprint(string dir)
	{
		string metaPath = UIBlueprintHelper.MetaFilePathForDir(dir);
		if (!File.Exists(metaPath))
		{
			return null;
		}
		return UIBlueprintHelper.ReadHeader(metaPath);
	}

	// The header kept beside the blueprint; when it has none, a new empty one for its folder if init is set,
	// otherwise null.
	public static BlueprintBookHeader GetOrInitDirMetadataForBlueprintPath(string path, bool init)
	{
		string metaPath = UIBlueprintHelper.ExtraMetadataPathFor(path);
		if (File.Exists(metaPath))
		{
			return UIBlueprintHelper.ReadHeader(metaPath);
		}
		if (!init)
		{
			return null;
		}
		BlueprintBookHeader header = new BlueprintBookHeader();
		header.Reset();
		header.directory = Path.GetDirectoryName(UIBlueprintHelper.ToSysPath(path)) ?? "";
		return header;
	}

	public static bool HasExtraMetaStateFor(string path)
	{
		return File.Exists(UIBlueprintHelper.ExtraMetadataPathFor(path));
	}

	// A blueprint's own header is kept beside it, in a file named after it plus the book-header extension.
	public static string ExtraMetadataPathFor(string path)
	{
		return UIBlueprintHelper.ToSysPath(path) + GameConfig.gameConfig.uilayoutBPBookHeaderExtension;
	}

	// Makes the folder the path is in (for a path ending with a separator, the folder it names).
	public static void CreateParentDirectory(string path)
	{
		string dir = Path.GetDirectoryName(UIBlueprintHelper.ToSysPath(path));
		if (!string.IsNullOrEmpty(dir))
		{
			Directory.CreateDirectory(dir);
		}
	}

	public static string GetPathForBlueprintName(string rootPath, string name)
	{
		string path = UIBlueprintHelper.ToSysPath(rootPath + "\\" + name);
		if (!path.EndsWith(UIBlueprintHelper.kBlueprintExtension, StringComparison.OrdinalIgnoreCase))
		{
			path += UIBlueprintHelper.kBlueprintExtension;
		}
		return path;
	}

	public static string GetPathFor2s(string rootPath, string relativePath, string name)
	{
		return UIBlueprintHelper.ToSysPath(rootPath + "\\" + relativePath + "\\" + name);
	}

	public static string GetPathFor3s(string rootPath, string relativePath, string openPath)
	{
		return UIBlueprintHelper.ToSysPath(rootPath + "\\" + relativePath + "\\" + openPath);
	}

	// A folder path in the system's form, without a separator at its end.
	public static string SYSFilePathForDir(string path)
	{
		string sysPath = UIBlueprintHelper.ToSysPath(path);
		if (sysPath.Length > 1)
		{
			sysPath = sysPath.TrimEnd(Path.DirectorySeparatorChar);
		}
		return sysPath;
	}

	public static string SYSPackageOf(string path)
	{
		return UIBlueprintHelper.ToSysPath(path);
	}

	// Shows the file's folder (or the folder itself) in the system's file browser.
	public static void FilePathToExplorer(string path)
	{
		string sysPath = UIBlueprintHelper.ToSysPath(path);
		string dir = Directory.Exists(sysPath) ? sysPath : Path.GetDirectoryName(sysPath);
		if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
		{
			return;
		}
		Application.OpenURL(new Uri(Path.GetFullPath(dir)).AbsoluteUri);
	}

	// An empty file reads as an empty header.
	public static BlueprintBookHeader ReadHeader(string metaPath)
	{
		BlueprintBookHeader header = null;
		try
		{
			string text = File.ReadAllText(metaPath);
			if (!string.IsNullOrWhiteSpace(text))
			{
				header = JsonUtility.FromJson<BlueprintBookHeader>(text);
			}
		}
		catch (Exception)
		{
			header = null;
		}
		if (header == null)
		{
			header = new BlueprintBookHeader();
			header.Reset();
		}
		header.desc = header.desc ?? "";
		header.name = header.name ?? "";
		header.directory = header.directory ?? "";
		if (header.icons == null)
		{
			header.icons = new int[] { header.icon0, header.icon1, header.icon2, header.icon3, header.icon4 };
		}
		header.icons = UIBlueprintHelper.FiveIcons(header.icons);
		return header;
	}

	public static void WriteHeader(string metaPath, BlueprintBookHeader header)
	{
		int[] icons = UIBlueprintHelper.FiveIcons(header.icons);
		header.icon0 = icons[0];
		header.icon1 = icons[1];
		header.icon2 = icons[2];
		header.icon3 = icons[3];
		header.icon4 = icons[4];
		UIBlueprintHelper.CreateParentDirectory(metaPath);
		File.WriteAllText(metaPath, JsonUtility.ToJson(header));
	}

	// The icons as an array of at least five.
	public static int[] FiveIcons(int[] icons)
	{
		if (icons == null)
		{
			return new int[5];
		}
		if (icons.Length < 5)
		{
			int[] five = new int[5];
			Array.Copy(icons, five, icons.Length);
			return five;
		}
		return icons;
	}
}
