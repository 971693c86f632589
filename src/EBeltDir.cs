// How a belt segment joins its path: along it, or as a belt feeding into it.
public enum EBeltDir
{
	Forward,
	Input
}
