// The colour palette panel the reform colour pick opens (UIReformSelect.colorPalette).
public class UIColorPalettePanel : ManualBehaviour
{
}
