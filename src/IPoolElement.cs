/*
 * Contract for pooled objects: an int id, a reset, and binary export and import.
 */
using System.IO;

public interface IPoolElement
{
	int ID { get; set; }

	void Reset();

	void Export(BinaryWriter w);

	void Import(BinaryReader r);
}
