/*
 * Like a pooled element, but with a long id plus a version and an index, each with its own getter
 * and setter.
 */
using System.IO;

public interface IVersionedPoolElement
{
	long ID { get; set; }

	void Reset();

	void Export(BinaryWriter w);

	void Import(BinaryReader r);

	VersionType GetVersion();

	void SetVersion(VersionType version);

	int GetIdx();

	void SetIdx(int idx);
}
