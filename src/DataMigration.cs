/*
 * Converts stored records to and from text. A blueprint book header is one line of comma-separated
 * fields: the layout number, the five icon ids, then the description, which takes the rest of the
 * text as it is (commas included). Fields that are missing or unreadable come back as an empty
 * layout and zero icons, and a missing description as an empty string.
 */
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;

public static class DataMigration
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string Serialize(EIconLayout layout, int icon0, int icon1, int icon2, int icon3, int icon4, string desc)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append(((int)layout).ToString(CultureInfo.InvariantCulture)).Append(',');
		sb.Append(icon0.ToString(CultureInfo.InvariantCulture)).Append(',');
		sb.Append(icon1.ToString(CultureInfo.InvariantCulture)).Append(',');
		sb.Append(icon2.ToString(CultureInfo.InvariantCulture)).Append(',');
		sb.Append(icon3.ToString(CultureInfo.InvariantCulture)).Append(',');
		sb.Append(icon4.ToString(CultureInfo.InvariantCulture)).Append(',');
		sb.Append(desc ?? "");
		return sb.ToString();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void Deserialize(string str, out EIconLayout layout, out int icon0, out int icon1, out int icon2, out int icon3, out int icon4, out string desc)
	{
		string[] parts = str.Split(new char[] { ',' }, 7);
		int layoutNum = DataMigration.ReadInt(parts, 0, (int)EIconLayout.Empty);
		layout = (EIconLayout)layoutNum;
		icon0 = DataMigration.ReadInt(parts, 1, 0);
		icon1 = DataMigration.ReadInt(parts, 2, 0);
		icon2 = DataMigration.ReadInt(parts, 3, 0);
		icon3 = DataMigration.ReadInt(parts, 4, 0);
		icon4 = DataMigration.ReadInt(parts, 5, 0);
		desc = ((parts.Length > 6) ? parts[6] : "");
	}

	private static int ReadInt(string[] parts, int index, int fallback)
	{
		int value;
		if (index < parts.Length && int.TryParse(parts[index].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
		{
			return value;
		}
		return fallback;
	}
}
