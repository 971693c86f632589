// What a prototype change is made to.
public enum UIDEProtoType
{
	DysonNode,
	DysonFrame,
	DysonShell
}
