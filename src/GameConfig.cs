/*
 * The game's configuration folder: gameConfig is the one instance, made on first use; rootPath is
 * the folder under the application's persistent data path that config files live in (made with
 * the instance); CombinePath
 * joins a folder and a path relative to it; uilayoutBPBookHeaderExtension ends the files that hold
 * blueprint book headers.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public class GameConfig
{
	private static GameConfig _gameConfig;

	public string rootPath;

	public string uilayoutBPBookHeaderExtension = ".bpbook";

	public static GameConfig gameConfig
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (GameConfig._gameConfig == null)
			{
				GameConfig._gameConfig = new GameConfig();
				GameConfig._gameConfig.rootPath = Path.Combine(Application.persistentDataPath, "Config");
				Directory.CreateDirectory(GameConfig._gameConfig.rootPath);
			}
			return GameConfig._gameConfig;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string CombinePath(string folder, string relativePath)
	{
		// Both separators are accepted in the relative part, and a leading one does not make it
		// absolute.
		string rel = relativePath.Replace('\\', '/').TrimStart('/');
		return Path.Combine(folder, rel.Replace('/', Path.DirectorySeparatorChar));
	}
}
