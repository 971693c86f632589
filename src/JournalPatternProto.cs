/*
 * Holds a journal description pattern with its data types stored as serialized ints.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class JournalPatternProto : Proto
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public JournalPatternProto()
	{
	}

	public string JournalDesc;

	public int[] DataTypes;

	private string journalDescCache;

	/// <summary>
	/// Excluded from serialization, so this enum array stays null until runtime code fills it.
	/// </summary>
	[NonSerialized]
	public EJournalDataType[] dataTypes;
}
