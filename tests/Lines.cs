// The start's input lines, run one after another as a user types them; what `screen` prints comes back.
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
}
