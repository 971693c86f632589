/// <summary>
/// A pair of stations, one supplying and one demanding, that the logistic ship route test shows.
/// </summary>
public struct SupplyDemandPair
{
}
