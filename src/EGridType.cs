/// <summary>
/// Grid kinds, where None is 0 and HexagonWeb is 2.
/// </summary>
public enum EGridType
{
	None,
	LatitudeLongitude,
	HexagonWeb
}
