/// <summary>
/// The spatial-hash entry that a prebuild or a craft keeps beside its hashAddress. Nothing in this
/// part reads its contents.
/// </summary>
public struct SimpleHash
{
}
