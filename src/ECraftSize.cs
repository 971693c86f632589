/// <summary>
/// Two craft sizes, with Small as the zero default.
/// </summary>
public enum ECraftSize
{
	Small,
	Large
}
