using System.Collections.Generic;
using System.IO;

// The game saves on this machine.
public static class GameSave_Local
{
	// The folder the saves are in, under the game's data folder.
	public static string saveFolder
	{
		get
		{
			string path = Path.Combine(DSPGame.gameDataPath, "Save");
			Directory.CreateDirectory(path);
			return path;
		}
	}

	// The names of the saves (their file names without extension), the latest written first.
	public static string[] GetGameSaves()
	{
		List<FileInfo> files = new List<FileInfo>(new DirectoryInfo(GameSave_Local.saveFolder).GetFiles());
		files.Sort((FileInfo a, FileInfo b) => b.LastWriteTimeUtc.CompareTo(a.LastWriteTimeUtc));
		string[] names = new string[files.Count];
		for (int i = 0; i < files.Count; i++)
		{
			names[i] = Path.GetFileNameWithoutExtension(files[i].Name);
		}
		return names;
	}
}
