/// <summary>
/// Holds an alive flag and main, render and loader task queue managers, each starting at queue
/// index -1.
/// </summary>
public class ThreadManager
{
	public class TaskQueueMgr
	{
		public int queueIndex = -1;
	}

	public bool alive;

	public TaskQueueMgr mainTaskQueueMgr = new TaskQueueMgr();

	public TaskQueueMgr renderTaskQueueMgr = new TaskQueueMgr();

	public TaskQueueMgr loaderTaskQueueMgr = new TaskQueueMgr();
}
