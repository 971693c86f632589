/*
 * Base achievement check state: progress lives in val and is compared to unlockval, while Disable
 * and RevertState toggle isChecking.
 */
using System.Runtime.CompilerServices;


public class AchievementDeterminator : DeterminatorBase
{
	public AchievementSystem achievementSystem;
	public AchievementLogic achievementLogic;

	public int id;

	public string paramKey;

	public bool isChecking;

	public long val;

	public long unlockval;

	public bool check;

	public bool written;

	public bool regEvent;

	/// <summary>
	/// Stores value even when short; with unlockval 10, CheckVal(9) keeps 9 and returns false,
	/// CheckVal(10) returns true.
	/// </summary>
	public bool CheckVal(long value)
	{
		this.val = value;
		return this.val >= this.unlockval;
	}

	public void Disable()
	{
		if (this.inited)
		{
			this.Free();
		}
		this.isChecking = false;
	}

	/// <summary>
	/// Clears progress and flags; events are re-registered only when resuming from a non-checking,
	/// inited state, and isChecking then follows inited.
	/// </summary>
	public void RevertState()
	{
		this.val = 0L;
		this.check = false;
		this.written = false;
		if (!this.isChecking && this.inited)
		{
			this.OnRegEvent();
		}
		this.isChecking = this.inited;
	}
}
