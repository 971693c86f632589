/*
 * A MIDI sample set that adds a string-to-int dictionary, whose indexer throws on an absent key.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class MIDIProtoSet : ProtoSet<MIDIProto>
{
	public Dictionary<string, int> nameIndices;
}
