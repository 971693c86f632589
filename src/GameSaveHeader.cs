/*
 * Save header fields: header and save versions, file size, game tick, save time, theme image
 * bytes, account data and cluster generation.
 */
using System;

public class GameSaveHeader
{
	public int headerVersion;

	public long fileSize;

	public Version lastSaveVersion;

	public long gameTick;

	public DateTime saveTime;

	public byte[] themeImage;

	public AccountData accountData;

	public ulong clusterGeneration;
}
