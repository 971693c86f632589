using System.IO;

public interface IVersionedPoolElement
{
	long ID { get; set; }

	void Reset();

	void Export(BinaryWriter w);

	void Import(BinaryReader r);
}
