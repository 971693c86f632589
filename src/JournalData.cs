/*
 * One log record: a pattern id, its long parameters, a game tick and a time.
 */
using System;

public class JournalData
{
	public int patternId;

	public long[] parameters;

	public long gameTick;

	public DateTime time;
}
