using System.Collections.Generic;

// A look-up table of protos of one kind: the protos in order and the protos by id. The plain table holds
// none; the building, recipe and item tables take LDB's.
public class ProtoTable
{
	public GameData gameData;

	public Proto[] protoList;

	public int protoCount;

	public Dictionary<int, Proto> dictionary = new Dictionary<int, Proto>();

	// The walk over the table that a reader keeps; dropped when the table is rebuilt.
	public IEnumerator<Proto> _enumerator;

	public ProtoTable(GameData _gameData)
	{
		this.gameData = _gameData;
		this.SetProtos(new Proto[0]);
	}

	public void SetProtos(Proto[] protos)
	{
		this.protoList = protos;
		this.protoCount = protos.Length;
		this.dictionary.Clear();
		for (int i = 0; i < protos.Length; i++)
		{
			this.dictionary[protos[i].ID] = protos[i];
		}
	}

	public void Free()
	{
		this.protoList = new Proto[0];
		this.protoCount = 0;
		this.dictionary.Clear();
		this._enumerator = null;
		this.gameData = null;
	}
}
