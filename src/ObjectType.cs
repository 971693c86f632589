// The kind of an object whose id is packed with it (kind << 16 | id), as the take-back of a dispenser packs it.
public enum ObjectType
{
	Dispenser = 1
}
