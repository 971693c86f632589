/*
 * Keeps a blueprint book header, made of an icon layout, five icon ids and a description, and
 * stores it as text in the game's config folder. headerStr converts all the fields to and from one
 * string through DataMigration, and the load and save methods both go through it.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

public class BlueprintBookHeader
{
	public EIconLayout layout;

	public int icon0;

	public int icon1;

	public int icon2;

	public int icon3;

	public int icon4;

	public string desc;

	public string name = "";

	public int[] icons = new int[5];

	// When the blueprint was made, in DateTime ticks.
	public long buildTime;

	// The folder the blueprint is in, and how many folders deep that is under the blueprint root.
	public int depth;

	public string directory = "";

	public string headerStr
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return DataMigration.Serialize(layout, icon0, icon1, icon2, icon3, icon4, desc);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			// A null string resets the header to an empty layout with zero icons and an empty
			// description.
			if (value == null)
			{
				Reset();
			}
			else
			{
				DataMigration.Deserialize(value, out layout, out icon0, out icon1, out icon2, out icon3, out icon4, out desc);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		layout = EIconLayout.Empty;
		icon0 = (icon1 = (icon2 = (icon3 = (icon4 = 0))));
		desc = "";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadFromConfig(string relativePath)
	{
		GameConfig gameConfig = GameConfig.gameConfig;
		// The header extension is appended only when the path lacks it, compared ordinally. This
		// way both the name and the name plus extension reach the same file under rootPath.
		if (relativePath.EndsWith(gameConfig.uilayoutBPBookHeaderExtension, StringComparison.Ordinal))
		{
			LoadFromConfigFullPath(gameConfig.CombinePath(gameConfig.rootPath, relativePath));
		}
		else
		{
			LoadFromConfigFullPath(gameConfig.CombinePath(gameConfig.rootPath, relativePath) + gameConfig.uilayoutBPBookHeaderExtension);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadFromConfigFullPath(string fullPath)
	{
		headerStr = File.ReadAllText(fullPath);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveToConfig(string relativePath)
	{
		GameConfig gameConfig = GameConfig.gameConfig;
		string path = ((!relativePath.EndsWith(gameConfig.uilayoutBPBookHeaderExtension, StringComparison.Ordinal)) ? gameConfig.CombinePath(gameConfig.rootPath, relativePath + gameConfig.uilayoutBPBookHeaderExtension) : gameConfig.CombinePath(gameConfig.rootPath, relativePath));
		File.WriteAllText(path, headerStr);
	}
}
