/// <summary>
/// Upload choices numbered 0 to 2, with Max as 3, one past Ban.
/// </summary>
public enum EUploadDataToMilkyWay
{
	Normal,
	Anonymous,
	Ban,
	Max
}
