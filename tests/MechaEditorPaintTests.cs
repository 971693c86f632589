// The mecha editor paints: a colour typed into the colour picker of a title card is the mecha's colour that the card
// shows when it is opened again.
using UnityEngine;
using Xunit;
using static Tests.Lines;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class MechaEditorPaintTests
{
	private const string Cards = "UIRunner/uiRoot/uiMechaEditor/titleGroup/colorCards/";

	[Fact]
	public void ColourTypedInThePickerPaintsTheCardsMechaColour()
	{
		Boot.Start(new[] { "42", "8" });
		Run("frames 2", "click UIRunner/uiRoot/uiGame/gameMenu/button4",
			"click UIRunner/uiRoot/uiGame/windowTrans/mechaWindow/armorCustomizeButton", "mouse 1900 1000",
			"click " + Cards + "colorCard2", "frames 1", "type " + Cards + "colorPicker/hexaDecInputField FF0000FF");
		Assert.Contains(Cards + "colorPicker/hexaDecInputField: 00000000", Run("click " + Cards + "colorCard3", "frames 1", "screen"));
		Assert.Contains(Cards + "colorPicker/hexaDecInputField: FF0000FF", Run("click " + Cards + "colorCard2", "frames 1", "screen"));
		Assert.Equal(new Color32(255, 0, 0, 255), GameMain.history.mechaColors[2]);
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
