using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace GALRIDOR
{
	// The versions the update log knows: one for each log file log_<language>_<version signature> in the log folder,
	// oldest first; the major versions are the newest release of each Major.Minor.
	public static class UpdateLog
	{
		private static List<VersionInfo> _versions;

		private static List<Version> _majorVersions;

		private static string _folder;

		public static List<VersionInfo> versions
		{
			get
			{
				UpdateLog.Refresh();
				return UpdateLog._versions;
			}
		}

		public static List<Version> majorVersions
		{
			get
			{
				UpdateLog.Refresh();
				return UpdateLog._majorVersions;
			}
		}

		// Reads the log folder again when it changed since the last read.
		private static void Refresh()
		{
			string folder = VFEmbedded.logFolder;
			if (UpdateLog._versions != null && UpdateLog._folder == folder)
			{
				return;
			}
			UpdateLog._folder = folder;
			SortedDictionary<int, Version> found = new SortedDictionary<int, Version>();
			if (Directory.Exists(folder))
			{
				foreach (string path in Directory.GetFiles(folder, "log_*"))
				{
					Match match = Regex.Match(Path.GetFileName(path), "^log_[A-Za-z-]+_(?<sig>[0-9]+)$");
					if (!match.Success)
					{
						continue;
					}
					int sig = int.Parse(match.Groups["sig"].Value);
					found[sig] = new Version(sig >> 16, (sig >> 10) & 63, sig & 1023);
				}
			}
			if (found.Count == 0)
			{
				// No log files: the build's own version stands alone.
				Version current = UpdateLog.ParseVersion(VFEmbedded.allVersionString);
				found[current.sig] = current;
			}
			UpdateLog._versions = new List<VersionInfo>();
			UpdateLog._majorVersions = new List<Version>();
			foreach (Version version in found.Values)
			{
				UpdateLog._versions.Add(new VersionInfo(version));
				int last = UpdateLog._majorVersions.Count - 1;
				if (last >= 0 && UpdateLog._majorVersions[last].Major == version.Major && UpdateLog._majorVersions[last].Minor == version.Minor)
				{
					UpdateLog._majorVersions[last] = version;
				}
				else
				{
					UpdateLog._majorVersions.Add(version);
				}
			}
		}

		// "0.10.30.22241" -> 0.10.30; missing parts are 0.
		private static Version ParseVersion(string s)
		{
			int[] parts = new int[3];
			if (!string.IsNullOrEmpty(s))
			{
				string[] split = s.Split('.');
				for (int i = 0; i < 3 && i < split.Length; i++)
				{
					int.TryParse(split[i], out parts[i]);
				}
			}
			return new Version(parts[0], parts[1], parts[2]);
		}
	}
}
