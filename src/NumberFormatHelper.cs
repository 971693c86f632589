using System.Text;

// Writes numbers the way the building windows show energy and power: a thousand and above with one decimal and
// a k, M or G unit after a space.
public static class NumberFormatHelper
{
	// What goes between a number and its unit.
	public const string EnergySpaceAppender = " ";

	public static void AppendNumberString(StringBuilder sb, long value, bool _)
	{
		long abs = (value < 0L) ? (-value) : value;
		if (abs < 1000L)
		{
			sb.Append(value);
			return;
		}
		string unit = (abs >= 1000000000L) ? "G" : ((abs >= 1000000L) ? "M" : "k");
		double scale = (abs >= 1000000000L) ? 1e9 : ((abs >= 1000000L) ? 1e6 : 1e3);
		sb.Append((value / scale).ToString("0.0"));
		sb.Append(NumberFormatHelper.EnergySpaceAppender);
		sb.Append(unit);
	}

	// The number with the given count of decimals.
	public static StringBuilder AppendNumber(this StringBuilder sb, double value, int decimals)
	{
		return sb.Append(value.ToString("F" + decimals.ToString(), System.Globalization.CultureInfo.InvariantCulture));
	}
}
