/*
 * The string table of the current language and the Translate extension that reads it. The table
 * comes from the text asset Resources/Localization/strings ("key<TAB>text" a line, \n for a line
 * break), read once on first use; a key with no entry comes back as itself. Translate with
 * arguments formats the text with them, as string.Format does.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class Localization
{
	public delegate void LanguageChange();

	public static LanguageChange onLanguageChange;

	public const string kStringsPath = "Localization/strings";

	private static Dictionary<string, string> strings;

	// Another name for Translate.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string Langue(this string s)
	{
		return s.Translate();
	}

	public static string Translate(this string s)
	{
		if (s == null)
		{
			return null;
		}
		if (Localization.strings == null)
		{
			Localization.Load();
		}
		string text;
		if (Localization.strings.TryGetValue(s, out text))
		{
			return text;
		}
		return s;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string Translate(this string s, params object[] args)
	{
		string text = s.Translate();
		if (text == null || args == null || args.Length == 0)
		{
			return text;
		}
		try
		{
			return string.Format(text, args);
		}
		catch (FormatException)
		{
			// A text whose placeholders don't match the arguments is shown as it is.
			return text;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void Load()
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>(StringComparer.Ordinal);
		TextAsset textAsset = Resources.Load<TextAsset>(Localization.kStringsPath);
		if (textAsset != null)
		{
			foreach (string line in textAsset.text.Split('\n'))
			{
				string text = line.TrimEnd('\r');
				int num = text.IndexOf('\t');
				if (num <= 0)
				{
					continue;
				}
				dictionary[text.Substring(0, num)] = text.Substring(num + 1).Replace("\\n", "\n");
			}
		}
		Localization.strings = dictionary;
	}

	// The text shows the translation of the key.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static UnityEngine.UI.Text Translated(this UnityEngine.UI.Text text, string key)
	{
		if (text != null)
		{
			text.text = key.Translate();
		}
		return text;
	}

	// The (already translated) words go after the text's translation.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static UnityEngine.UI.Text AddTextForTranslated(this UnityEngine.UI.Text text, string words)
	{
		if (text != null)
		{
			text.text += words;
		}
		return text;
	}
}
