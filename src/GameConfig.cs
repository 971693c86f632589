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

	// The description of the game being set up, and the galaxy made from it.
	public static GameDesc gameDesc;

	public static GalaxyData galaxyData;

	// The name of the game last loaded; Save keeps it in the config folder.
	public static string gameName = "";

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void Save()
	{
		File.WriteAllText(Path.Combine(GameConfig.gameConfig.rootPath, "gameName.txt"), GameConfig.gameName ?? "");
	}

	// The folder the mecha designs are saved in, under the game's data folder; made on first use.
	public static string mechaDir
	{
		get
		{
			string path = Path.Combine(DSPGame.gameDataPath, "Mecha");
			Directory.CreateDirectory(path);
			return path;
		}
	}

	// The folder the game saves are in, ending in a separator so a file name follows it directly.
	public static string gameSaveFolder
	{
		get
		{
			return GameSave_Local.saveFolder + Path.DirectorySeparatorChar;
		}
	}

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

	// The tuning of the mecha's footsteps.
	public static GameConfigData gameConfigData = new GameConfigData();

	// The kinds of skill sound whose mix is limited; the ticks after which a channel's second and later sounds
	// are ignored or faded.
	public static SkillSFXMixLimit skillSFXMixLimit = new SkillSFXMixLimit();

	public const long channelMultiIgnoreTime = 60L;

	public const long channelMultiFadeTime = 30L;
}
