using System;

namespace GALRIDOR
{
	// One version that the update log knows.
	[Serializable]
	public class VersionInfo
	{
		public Version version;

		// The release number within its Major.Minor.
		public int minor;

		public VersionInfo(Version _version)
		{
			this.version = _version;
			this.minor = _version.Release;
		}

		// The colour tag that opens the version's name: a newer major version is brighter.
		public string GetMajorColorString()
		{
			return this.version.Major > 0 ? "<color=#FFD47F>" : "<color=#E0E0E0>";
		}

		// The colour tag that opens the release number.
		public string GetMinorColorString()
		{
			return "<color=#A0C8FF>";
		}
	}
}
