// The kinds of proto that the proto checks and LDB's look-up by id know (the proto check's protoType).
public enum EProto
{
	None,
	Building,
	Recipe,
	Item
}
