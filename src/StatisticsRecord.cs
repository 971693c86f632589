// The statistics' levels recorded when the game menu is created: of the item parts and of the defense equipment.
public static class StatisticsRecord
{
	public static int[] startLvParts = new int[3];

	public static int startDefenseEquipment;
}
