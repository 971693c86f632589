// What the player's input commands in this frame (curr) and in the last one (last).
public struct CommandState
{
	public struct SlotState
	{
		public bool inDrag;

		public BuildToolReplaceStates brDrag;

		public SlotMouseBehaviors mouseBehavior;
	}

	public struct DroneInfo
	{
		public bool inDC;

		public int selectionRadius;

		public int chainStart;

		public int[] chainNodes;

		public int chainWidth;
	}

	// The build mode the player is in: 0 none (an item in hand builds), -1 dismantle, -2 upgrade.
	public int mode;

	public bool currValid;

	public bool lastValid;

	public bool currCursorValid;

	public bool lastCursorValid;

	public bool currEnterTransportShip;

	public bool lastEnterTransportShip;

	public SlotState currSlotState;

	public SlotState lastSlotState;

	public DroneInfo currDroneInfo;

	public DroneInfo lastDroneInfo;

	public float motionX;

	public float motionY;

	public GSCutsceneManager cutsceneManager;

	public void AbortInto()
	{
		if (this.cutsceneManager == null || this.cutsceneManager.cutsceneExecutor == null)
		{
			return;
		}
		CutsceneExecutor executor = this.cutsceneManager.cutsceneExecutor;
		this.cutsceneManager.cutsceneExecutor = null;
		executor._Close();
	}
}
