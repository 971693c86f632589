/*
 * The switch for automated UI test runs: while autoTestMode is on, the editor history moves whole
 * runs of actions (up to its step cap) per Undo or Redo instead of stopping at chain boundaries.
 */
public class UIAutoTestManager
{
	public static bool autoTestMode;
}
