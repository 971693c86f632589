// The kind of a warning that a chart shows.
public enum EWarningKey
{
}
