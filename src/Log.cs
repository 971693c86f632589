using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine;

// The game's log: its lines go to the engine log and are kept, so they can be packed into a zip.
public static class Log
{
	public static readonly List<string> lines = new List<string>();

	// The notification event types that are switched off.
	public static readonly HashSet<NEvent.EType> disabledNEvents = new HashSet<NEvent.EType>();

	private static void Keep(string kind, string text)
	{
		lock (Log.lines)
		{
			Log.lines.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + kind + "] " + text);
		}
	}

	public static void Str(string text)
	{
		Log.Keep("Info", text);
		Debug.Log(text);
	}

	public static void Warning(object message)
	{
		string text = (message != null) ? message.ToString() : "";
		Log.Keep("Warning", text);
		Debug.LogWarning(text);
	}

	public static void Error(object message)
	{
		string text = (message != null) ? message.ToString() : "";
		Log.Keep("Error", text);
		Debug.LogError(text);
	}

	public static void NEventDisable(params NEvent.EType[] types)
	{
		foreach (NEvent.EType type in types)
		{
			Log.disabledNEvents.Add(type);
		}
	}

	public static void NEventEnable(params NEvent.EType[] types)
	{
		foreach (NEvent.EType type in types)
		{
			Log.disabledNEvents.Remove(type);
		}
	}

	// Packs the kept lines into a zip in the game's data folder and answers its path.
	public static string zip()
	{
		string folder = Path.Combine(Application.persistentDataPath, "Logs");
		Directory.CreateDirectory(folder);
		string path = Path.Combine(folder, "log-" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".zip");
		using (ZipArchive archive = ZipFile.Open(path, ZipArchiveMode.Create))
		{
			ZipArchiveEntry entry = archive.CreateEntry("log.txt");
			using (StreamWriter writer = new StreamWriter(entry.Open()))
			{
				lock (Log.lines)
				{
					foreach (string line in Log.lines)
					{
						writer.WriteLine(line);
					}
				}
			}
		}
		return path;
	}
}
