/// <summary>
/// Which of a marker's icon slots a toggle search works on: the note's toggles, or the second image icon.
/// </summary>
public enum G_MarkerIconIdUIntType
{
	S_MarkerAny,
	UIntIcon2
}
