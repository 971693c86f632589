/*
 * Writes the running game to a save file and reads save files back. SaveCurrentGame writes a
 * header, the game data and the per-save preferences into a temporary file and copies it over the
 * target; AutoSave shifts four rotating auto saves before writing the newest. Loading checks the
 * mark and both separators, builds a new GameData from the stream and only then hands it to
 * GameMain.Begin. The header readers open a save just far enough to get its header, description
 * and modes, and swallow any read error.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Rendering;

public static class GameSave
{
	public static readonly string saveExt;

	public static readonly string AutoSaveTmp;

	public static readonly string AutoSave0;

	public static readonly string AutoSave1;

	public static readonly string AutoSave2;

	public static readonly string AutoSave3;

	public static readonly string AutoSaveErrored;

	public static readonly string LastExit;

	public static readonly string AutoSave0FullName;

	public static readonly string AutoSave1FullName;

	public static readonly string AutoSave2FullName;

	public static readonly string AutoSave3FullName;

	public static readonly string AutoSaveErroredFullName;

	public static readonly string LastExitFullName;

	/// <summary>
	/// When set, SaveAsLastExit writes nothing and returns false.
	/// </summary>
	public static bool dontSaveToLastExit;

	/// <summary>
	/// Written between the header and the game data and again before the preferences;
	/// LoadFromStream fails the load when either one is not where expected.
	/// </summary>
	public const int dataSeperator = 2119973658;

	public static bool AllowRecursive;

	// A save file: the header (a mark, the header version, the file size, the version that saved it, the tick,
	// the time, the screenshot, the account, the cluster generation, the modes and the game's description),
	// the separator, the game data through its parts' Export, the separator, the per-save preferences.
	private const int saveMark = 0x45564153;

	private const int headerVersionCurrent = 1;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool SaveCurrentGame(string saveName)
	{
		GameData data = GameMain.data;
		if (data == null || string.IsNullOrEmpty(saveName) || DSPGame.IsMenuDemo)
		{
			return false;
		}
		string path = GameSave.SavePath(saveName);
		string tmpPath = path + ".tmp";
		try
		{
			using (FileStream stream = new FileStream(tmpPath, FileMode.Create))
			using (BinaryWriter w = new BinaryWriter(stream))
			{
				w.Write(saveMark);
				w.Write(headerVersionCurrent);
				// Eight bytes held for the file size, at offset 8 after the four-byte mark and the
				// four-byte header version, which is where the Seek below goes back to write the
				// real length.
				w.Write(0L);
				w.Write(GameMain.versionCache.Major);
				w.Write(GameMain.versionCache.Minor);
				w.Write(GameMain.versionCache.Release);
				w.Write(GameMain.versionCache.Build);
				w.Write(data.gameTick);
				// DateTime.ToBinary keeps the time's kind; ReadHeaderBody turns it back with
				// FromBinary.
				w.Write(DateTime.Now.ToBinary());
				// A missing screenshot is stored as length 0 with no bytes.
				byte[] image = data.screenShot ?? new byte[0];
				w.Write(image.Length);
				w.Write(image);
				data.account.Export(w);
				w.Write(0UL);
				w.Write(data.gameDesc.isSandboxMode);
				// True (peace) when there is no history, no combat settings, or combat is off; on
				// reading it sets combatSettings.enabled to its opposite.
				w.Write(data.history == null || data.history.combatSettings == null || !data.history.combatSettings.enabled);
				data.gameDesc.Export(w);
				w.Write(dataSeperator);
				data.Export(w);
				w.Write(dataSeperator);
				data.preferences.Export(w);
				w.Seek(8, SeekOrigin.Begin);
				// The stream's length at this point is the whole file, written over the zero
				// placeholder.
				w.Write(stream.Length);
			}
			// The target is overwritten only after the temporary file was written in full, so a
			// failure above leaves an earlier save under this name as it was.
			File.Copy(tmpPath, path, true);
			File.Delete(tmpPath);
		}
		catch (Exception ex)
		{
			// Any error is logged and reported as false; lastSaveTick keeps its old value.
			Debug.LogException(ex);
			return false;
		}
		UIAutoSave.lastSaveTick = data.gameTick;
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool AutoSave()
	{
		// The auto saves turn: the oldest is dropped and each moves one place down before the new one is written.
		if (File.Exists(GameSave.AutoSave3FullName))
		{
			File.Delete(GameSave.AutoSave3FullName);
		}
		string[] names = new string[] { GameSave.AutoSave0FullName, GameSave.AutoSave1FullName, GameSave.AutoSave2FullName, GameSave.AutoSave3FullName };
		// Downward so no file is moved onto one not yet moved: 2 to 3, then 1 to 2, then 0 to 1;
		// slot 3 was emptied above, so File.Move never meets an existing target.
		for (int i = names.Length - 2; i >= 0; i--)
		{
			if (File.Exists(names[i]))
			{
				File.Move(names[i], names[i + 1]);
			}
		}
		return GameSave.SaveCurrentGame(GameSave.AutoSave0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool AutoSaveAfterErrored()
	{
		return GameSave.SaveCurrentGame(GameSave.AutoSaveErrored);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool SaveAsLastExit()
	{
		if (GameSave.dontSaveToLastExit)
		{
			return false;
		}
		return GameSave.SaveCurrentGame(GameSave.LastExit);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool LoadCurrentGameInResource(int index)
	{
		// Index 2 loads the text asset Saves/2 and reads its bytes as a save.
		TextAsset asset = Resources.Load<TextAsset>("Saves/" + index);
		if (asset == null || asset.bytes == null)
		{
			return false;
		}
		return GameSave.LoadFromStream(new MemoryStream(asset.bytes));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[HandleProcessCorruptedStateExceptions]
	public static bool LoadCurrentGame(string saveName)
	{
		if (!GameSave.SaveExist(saveName))
		{
			// A translated tip is shown and the running game is left as it is.
			UIRealtimeTip.Popup("存档不存在".Translate(), true);
			return false;
		}
		using (FileStream stream = new FileStream(GameSave.SavePath(saveName), FileMode.Open, FileAccess.Read))
		{
			return GameSave.LoadFromStream(stream);
		}
	}

	// The game is made from the stream before the running one ends: a file that isn't a save leaves it running.
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static bool LoadFromStream(Stream stream)
	{
		GameData data = new GameData();
		try
		{
			BinaryReader r = new BinaryReader(stream);
			GameSaveHeader header;
			GameDesc desc;
			GameSave.ReadHeaderBody(r, false, out header, out desc);
			// A null header means the first int was not the save mark or the stream was too short.
			if (header == null || r.ReadInt32() != dataSeperator)
			{
				throw new InvalidDataException();
			}
			// The description read from the header goes in before data.Import.
			data.gameDesc = desc;
			data.Import(r);
			if (r.ReadInt32() != dataSeperator)
			{
				throw new InvalidDataException();
			}
			data.preferences.Import(r);
			// Restore after Import, so the planet names read from the save are laid on the loaded
			// galaxy.
			data.preferences.Restore();
		}
		catch (Exception ex)
		{
			// Only the message is logged; the new GameData is dropped.
			Debug.LogWarning(ex.Message);
			UIRealtimeTip.Popup("存档文件损坏".Translate(), true);
			return false;
		}
		DSPGame.IsMenuDemo = false;
		// The same UI hooks as a new game: the main menu closes, the game UI opens when the game begins.
		if (UIRoot.instance != null)
		{
			UIRoot.instance.OnGameLoadStart();
			UIRoot.instance.CloseMainMenuUI();
		}
		GameMain.Begin(data);
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static GameDesc LoadGameDesc(string saveName)
	{
		GameSaveHeader header;
		GameDesc desc;
		ClusterPropertyData property;
		GameSave.ReadHeaderAndDescAndProperty(saveName, false, out header, out desc, out property);
		return desc;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool SaveExist(string saveName)
	{
		// False for a null or empty name without touching the disk.
		return !string.IsNullOrEmpty(saveName) && File.Exists(GameSave.SavePath(saveName));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string SavePath(string saveName)
	{
		return Path.Combine(GameSave_Local.saveFolder, saveName + GameSave.saveExt);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsLastExitLatestAndValid()
	{
		GameSaveHeader header;
		GameSave.ReadHeader(GameSave.LastExit, false, out header);
		if (header == null)
		{
			return false;
		}
		// Any .sav in the folder written later, auto saves included, means the last-exit save is
		// not the latest; its own file has the same time and does not count.
		DateTime lastExitTime = File.GetLastWriteTimeUtc(GameSave.LastExitFullName);
		foreach (FileInfo file in new DirectoryInfo(GameSave_Local.saveFolder).GetFiles("*" + GameSave.saveExt))
		{
			if (file.LastWriteTimeUtc > lastExitTime)
			{
				return false;
			}
		}
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ReadHeader(string saveName, bool readImage, out GameSaveHeader header)
	{
		GameDesc desc;
		ClusterPropertyData property;
		GameSave.ReadHeaderAndDescAndProperty(saveName, readImage, out header, out desc, out property);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ReadModes(string fullPath, out bool isSandboxMode, out bool isPeaceMode)
	{
		isSandboxMode = false;
		isPeaceMode = false;
		try
		{
			// Errors are swallowed: a missing or broken file leaves both modes false.
			using (BinaryReader r = new BinaryReader(File.OpenRead(fullPath)))
			{
				GameSaveHeader header;
				GameDesc desc;
				GameSave.ReadHeaderBody(r, false, out header, out desc, out isSandboxMode, out isPeaceMode);
			}
		}
		catch (Exception)
		{
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ReadHeaderAndDescAndProperty(string saveName, bool readImage, out GameSaveHeader header, out GameDesc desc, out ClusterPropertyData property)
	{
		header = null;
		desc = null;
		// property is never filled here and comes back null in every case.
		property = null;
		if (!GameSave.SaveExist(saveName))
		{
			return;
		}
		try
		{
			using (BinaryReader r = new BinaryReader(File.OpenRead(GameSave.SavePath(saveName))))
			{
				GameSave.ReadHeaderBody(r, readImage, out header, out desc);
			}
		}
		catch (Exception)
		{
			// A file that fails partway gives nulls, not a half-read header.
			header = null;
			desc = null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void ReadHeaderBody(BinaryReader r, bool readImage, out GameSaveHeader header, out GameDesc desc)
	{
		bool isSandboxMode;
		bool isPeaceMode;
		GameSave.ReadHeaderBody(r, readImage, out header, out desc, out isSandboxMode, out isPeaceMode);
	}

	// The header as SaveCurrentGame writes it; header and desc stay null when the stream holds no save.
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void ReadHeaderBody(BinaryReader r, bool readImage, out GameSaveHeader header, out GameDesc desc, out bool isSandboxMode, out bool isPeaceMode)
	{
		header = null;
		desc = null;
		isSandboxMode = false;
		isPeaceMode = false;
		// Fewer than 8 bytes, or a different first int, means not a save: every out value stays
		// null or false.
		if (r.BaseStream.Length < 8 || r.ReadInt32() != saveMark)
		{
			return;
		}
		GameSaveHeader h = new GameSaveHeader();
		h.headerVersion = r.ReadInt32();
		h.fileSize = r.ReadInt64();
		// Major, minor and release go through the constructor; the build number is set after it.
		h.lastSaveVersion = new Version(r.ReadInt32(), r.ReadInt32(), r.ReadInt32());
		h.lastSaveVersion.Build = r.ReadInt32();
		h.gameTick = r.ReadInt64();
		h.saveTime = DateTime.FromBinary(r.ReadInt64());
		// The image bytes are always read so the stream moves past them; they are kept only when
		// readImage is true.
		byte[] image = r.ReadBytes(r.ReadInt32());
		h.themeImage = readImage ? image : null;
		h.accountData = new AccountData();
		h.accountData.Import(r);
		h.clusterGeneration = r.ReadUInt64();
		isSandboxMode = r.ReadBoolean();
		isPeaceMode = r.ReadBoolean();
		desc = new GameDesc();
		desc.Import(r);
		desc.combatSettings.enabled = !isPeaceMode;
		header = h;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsUserSavedFile(FileInfo fileInfo)
	{
		string name = Path.GetFileNameWithoutExtension(fileInfo.Name);
		// The extension test is case-sensitive; mybase.sav counts as a user save, _autosave_1.sav
		// and _lastexit_.sav do not.
		return fileInfo.Extension == GameSave.saveExt && name != GameSave.LastExit && name != GameSave.AutoSaveTmp
			&& name != GameSave.AutoSave0 && name != GameSave.AutoSave1 && name != GameSave.AutoSave2
			&& name != GameSave.AutoSave3 && name != GameSave.AutoSaveErrored;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static GameSave()
	{
		// saveExt is set first because SavePath, used below for the full names, appends it.
		GameSave.saveExt = ".sav";
		GameSave.AutoSaveTmp = "_autosave_tmp";
		GameSave.AutoSave0 = "_autosave_0";
		GameSave.AutoSave1 = "_autosave_1";
		GameSave.AutoSave2 = "_autosave_2";
		GameSave.AutoSave3 = "_autosave_3";
		GameSave.AutoSaveErrored = "_autosave_errored";
		GameSave.LastExit = "_lastexit_";
		GameSave.AutoSave0FullName = GameSave.SavePath(GameSave.AutoSave0);
		GameSave.AutoSave1FullName = GameSave.SavePath(GameSave.AutoSave1);
		GameSave.AutoSave2FullName = GameSave.SavePath(GameSave.AutoSave2);
		GameSave.AutoSave3FullName = GameSave.SavePath(GameSave.AutoSave3);
		GameSave.AutoSaveErroredFullName = GameSave.SavePath(GameSave.AutoSaveErrored);
		GameSave.LastExitFullName = GameSave.SavePath(GameSave.LastExit);
	}
}
