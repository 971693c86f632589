/// <summary>
/// A mutable holder of a part proto, type and mass, shared by reference since it is a class.
/// </summary>
public class CreationPartPropertyBlock {
    public CreationPartProto proto;
    public ECreationPart type;
    public float mass;
}
