/*
 * Identifies an account by sale platform and numeric user id, with the user name kept in a nested
 * Detail struct. Equality and hashing use only platform and user id, so two records with different
 * names compare equal. The static me field is one shared instance, and Import and Export read and
 * write a compact binary form.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

public struct AccountData : IEquatable<AccountData>
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool operator ==(AccountData l, AccountData r)
	{
		return (l.platform == r.platform && l.userId == r.userId);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool operator !=(AccountData l, AccountData r)
	{
		return !(l.platform == r.platform && l.userId == r.userId);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool Equals(object obj)
	{
		return obj is AccountData && ((AccountData)obj).platform == platform && ((AccountData)obj).userId == userId;
	}

	public bool Equals(AccountData other)
	{
		return platform == other.platform && userId == other.userId;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override int GetHashCode()
	{
		// The cast keeps only the low 32 bits of userId. For example, platform 1 and userId 5 give
		// 5 + 10232617 = 10232622.
		return (int)userId + (int)platform * 10232617;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string ToString()
	{
		return $"{(isNull ? "NULL" : $"{platform}<{userName}>({userId})")}";
	}

	public struct Detail
	{
		public string userName;

		public static Detail NULL
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new Detail
				{
					userName = "",
				};
			}
		}
	}

	public ESalePlatform platform;

	public ulong userId;

	public Detail detail;

	public static AccountData me;

	public bool isNull
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// True for the None platform with user id 0, and also for any record whose name is
			// null or empty, even if it has a real id.
			return this == AccountData.NULL || detail.userName == null || detail.userName.Length == 0;
		}
	}

	public static AccountData NULL
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return new AccountData
			{
				platform = ESalePlatform.None,
				userId = 0uL,
				detail = Detail.NULL
			};
		}
	}

	public string userName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return detail.userName;
		}
	}

	// The profiler record of the running game, shared by every account.
	public DeepProfiler.DPFrontend deepProfiler
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return DeepProfiler.deepProfiler;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		// A None byte is the whole record, and the fields are left as they were. Only other
		// platforms are followed by an eight-byte user id, which mirrors Export.
		var saleInfo = (ESalePlatform)r.ReadByte();
		if (saleInfo != ESalePlatform.None)
		{
			platform = saleInfo;
			userId = r.ReadUInt64();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write((byte)platform);
		if (platform != ESalePlatform.None)
		{
			w.Write(userId);
		}
	}
}
