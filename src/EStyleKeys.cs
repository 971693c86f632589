// The property of a chart part that a style declaration sets.
public enum EStyleKeys
{
	None,
	BORDER
}
