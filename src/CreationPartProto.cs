// The proto of a creation part that a CreationPartPropertyBlock holds.
public class CreationPartProto
{
}
