/// <summary>
/// Names the two kinds of system thread: main and worker.
/// </summary>
public enum SysThreadType
{
	Main,
	Worker
}
