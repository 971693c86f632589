using System.Collections.Generic;

// A list of audio protos.
public class AudioProtoList
{
	public List<int> Values = new List<int>();

	public bool Includes(int protoId)
	{
		return this.Values.Contains(protoId);
	}
}
