// A task of the mecha's forge, as the player's controller sees it.
public struct MechaForgeTask
{
	public ForgeTask task;

	// A task still to make something.
	public bool valid
	{
		get
		{
			return this.task != null && this.task.count > 0;
		}
	}

	// The player landed or took off: a task goes on whatever the mecha does, so nothing changes for it.
	public void OnMovementChangeForLandCheck(EMovementState before, EMovementState after)
	{
	}

	public static implicit operator MechaForgeTask(ForgeTask task)
	{
		return new MechaForgeTask
		{
			task = task
		};
	}
}
