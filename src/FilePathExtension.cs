/*
 * String helpers that clean display text, drop file extensions, and test paths or names against
 * the platform's invalid characters, rejecting null or whitespace-only input.
 */
using System.IO;
using System.Text;

public static class FilePathExtension
{
	// The text without control characters and rich-text brackets, trimmed.
	public static string ProcessPassablePureText(this string text)
	{
		if (text == null)
		{
			return string.Empty;
		}
		StringBuilder sb = new StringBuilder(text.Length);
		foreach (char c in text)
		{
			if (!char.IsControl(c) && c != '<' && c != '>')
			{
				sb.Append(c);
			}
		}
		// Trimming comes last, so whitespace left at the ends by removed characters is cut too;
		// for example "\n a " gives "a".
		return sb.ToString().Trim();
	}

	// The file name without its extension.
	public static string PureFilename(this string fileName)
	{
		return Path.GetFileNameWithoutExtension(fileName);
	}

	public static bool IsPassableFilePath(this string path)
	{
		return !string.IsNullOrWhiteSpace(path) && path.IndexOfAny(Path.GetInvalidPathChars()) < 0;
	}

	public static bool IsPassableFileName(this string fileName)
	{
		return !string.IsNullOrWhiteSpace(fileName) && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
	}
}
