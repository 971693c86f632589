// The start's input lines, run one after another as a user types them; what `screen` prints comes back. InHand
// puts an item of the player's package in hand as a user does: the inventory's slot that holds it, clicked.
using System.IO;

namespace Tests;

internal static class Lines
{
	public static string Run(params string[] lines)
	{
		StringWriter output = new StringWriter();
		foreach (string line in lines)
		{
			Program.Run(line, output);
		}
		return output.ToString();
	}

	public static void InHand(int itemId)
	{
		int slot = System.Array.FindIndex(GameMain.mainPlayer.package.grids, grid => grid.itemId == itemId);
		Run("key I", "frames 1", "click UIRunner/uiRoot/uiGame/windowTrans/inventoryWindow/inventory/contentRect/prefabNumText(Clone)" + (slot > 0 ? "#" + (slot + 1) : ""), "key I");
	}
}
