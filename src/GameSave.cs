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

	public static bool dontSaveToLastExit;

	public const int dataSeperator = 2119973658;

	public static bool AllowRecursive;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool SaveCurrentGame(string saveName)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool AutoSave()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool AutoSaveAfterErrored()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool SaveAsLastExit()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool LoadCurrentGameInResource(int index)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[HandleProcessCorruptedStateExceptions]
	public static bool LoadCurrentGame(string saveName)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static GameDesc LoadGameDesc(string saveName)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool SaveExist(string saveName)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string SavePath(string saveName)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsLastExitLatestAndValid()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ReadHeader(string saveName, bool readImage, out GameSaveHeader header)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ReadModes(string fullPath, out bool isSandboxMode, out bool isPeaceMode)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ReadHeaderAndDescAndProperty(string saveName, bool readImage, out GameSaveHeader header, out GameDesc desc, out ClusterPropertyData property)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsUserSavedFile(FileInfo fileInfo)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static GameSave()
	{
		throw null;
	}
}
