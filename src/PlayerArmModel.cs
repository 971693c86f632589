public class PlayerArmModel
{
	// The file the arm model's design was saved to or loaded from.
	public string filePath;
}
