using System;

/// <summary>
/// Serializable journal value formats, with Default as the zero value.
/// </summary>
[Serializable]
public enum EJournalDataType
{
	Default,
	SimpleValue,
	DoubleValue,
	KMGValue,
	TimeFormat1,
	ItemName,
	PlanetDisplayName,
	PlanetPhrase1,
	StarDisplayName,
	StarTypeName,
	StarSystemName,
	LatitudeZone,
	PlanetOriginName
}
