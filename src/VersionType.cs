/// <summary>
/// The version stamped on an element of a versioned pool: Add stamps Main, and Remove moves it one
/// version on, to Invalid, which Flush drops.
/// </summary>
public enum VersionType
{
	Main,
	Invalid
}
