/// <summary>
/// Holds one flag, autoWalking, as the move state ControllerState keeps.
/// </summary>
public struct ControllerMoveState
{
	public bool autoWalking;
}
