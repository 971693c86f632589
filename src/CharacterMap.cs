using System.Collections.Generic;

/// <summary>
/// Where the blank, the comma and the decimal dot stand in StringBuilderUtility.numChars, and the
/// index of every character of that table.
/// </summary>
public static class CharacterMap
{
    public static readonly byte numSpaceIdx;

    public static readonly byte numOfCommaIdx;

    public static readonly byte numDotIdx;

    public static readonly Dictionary<char, byte> numMapChar;

    static CharacterMap()
    {
        char[] chars = StringBuilderUtility.numChars;
        numMapChar = new Dictionary<char, byte>(chars.Length);
        for (int i = 0; i < chars.Length; i++)
        {
            numMapChar[chars[i]] = (byte)i;
        }
        numSpaceIdx = numMapChar[' '];
        numOfCommaIdx = numMapChar[','];
        numDotIdx = numMapChar['.'];
    }
}
