/*
 * Writes numbers into fixed-width slots of an existing StringBuilder by overwriting characters in
 * place, so values can be redrawn without building new strings. Each writer fills its slot from
 * the right end leftwards, one digit at a time, and the builder must already be long enough to
 * hold the slot. The signed and long writers put a minus sign at the slot's left edge and pass the
 * rest to WriteCommaULong, which groups digits. The KMG writers scale large values into K, M, G, T
 * or P units through WriteDecimal, and the separator, dot and space characters come from numChars
 * at indices held by CharacterMap.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;

using UnsignedInt = System.UInt32;
using Int64 = System.Int64;
using UnsignedInt64 = System.UInt64;

public static partial class StringBuilderUtility
{
    // because too too too frequency call Substring results too much memory used, 
    public static char[] numChars = {
        '0','1','2','3','4','5','6','7','8','9',
        'A','B','C','D','E','F','G','H','I','J','K','L','M','N','O',
        'P','Q','R','S','T','U','V','W','X','Y','Z',
        'a','b','c','d','e','f','g','h','i','j','k','l','m','n','o',
        'p','q','r','s','t','u','v','w','x','y','z',
        ' ',',','.'
    };
    /// <summary>
    /// Digits are taken least significant first with value % 10 and written leftwards from index +
    /// length - 1. Digits that do not fit the slot are dropped. Positions left of the digits get
    /// either '0' or blank, as the charidx test against zerodigits decides. For 42 in a slot of 5,
    /// the last two positions become '4' and '2'.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteUInt(StringBuilder str, int index, int length, UnsignedInt value, int zerodigits = 1, char blank = ' ') {
        unchecked {
            for(int i = index + length - 1, charidx = index + length - 1; i >= index; --i) {
                char ch;
                if(value > 0) {
                    ch = numChars[value % 10];
                    value /= 10;
                    --charidx;
                } else {
                    if(charidx >= i - zerodigits + 2) {
                        ch = numChars[0];
                        --charidx;
                    } else {
                        ch = blank;
                    }
                }
                str[i] = ch;
            }
        }
    }
    /// <summary>
    /// A negative value puts '-' in the slot's first position and is written, negated, into the
    /// remaining length - 1 positions, so the sign stays at the left edge. For example, -5 in a
    /// slot of 4 leaves '-' first and the 5 in the last position.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteLong(StringBuilder str, int index, int length, long value, int zerodigits = 1, char blank = ' ') {
        bool plus = value < 0;
        if(plus) {
            str[index] = '-';
            value = -value;
        }
        WriteCommaULong(str, index + (plus ? 1 : 0), length - (plus ? 1 : 0), (ulong)value, zerodigits, blank);
    }
    /// <summary>
    /// Same sign handling as WriteLong. The negated int reaches the grouping writer through uint,
    /// so it gets digit grouping too.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteSignedInt(StringBuilder str, int index, int length, int value, int zerodigits = 1, char blank = ' ') {
        bool plus = value < 0;
        if(plus) {
            str[index] = '-';
            value = -value;
        }
        WriteCommaULong(str, index + (plus ? 1 : 0), length - (plus ? 1 : 0), (uint)value, zerodigits, blank);
    }

    /// <summary>
    /// commaidx counts the positions written since the last separator. When it reaches 3 while
    /// digits remain, the character at CharacterMap.numOfCommaIdx is written instead of a digit and
    /// the count restarts. So 1234567 in a slot of 9 fills it as 1, separator, 2 3 4, separator, 5
    /// 6 7. Once value is 0 the rest is zero or blank padding, and no separator follows the highest
    /// digit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteCommaULong(StringBuilder str, int index, int length, UnsignedInt64 value, int zerodigits = 1, char blank = ' ') {
        unchecked {
            for(int i = index + length - 1, charidx = index + length - 1, commaidx = 0; i >= index; --i) {
                char ch;
                if(value > 0 && commaidx != 3) {
                    ch = numChars[value % 10];
                    value /= 10;
                    --charidx;
                } else {
                    if(value == 0 && charidx >= i - zerodigits + 2) {
                        ch = numChars[0];
                        --charidx;
                    } else if(commaidx == 3 && value > 0) {
                        ch = numChars[(int)CharacterMap.numOfCommaIdx];
                        --charidx;
                    } else {
                        ch = blank;
                    }
                }
                if(ch == numChars[(int)CharacterMap.numOfCommaIdx]) commaidx = 0;
                else ++commaidx;
                str[i] = ch;
            }
        }
    }

    /// <summary>
    /// Powers of ten from 10^0 to 10^9, used by WritePositiveFloat to shift the wanted decimal
    /// places into the integer part.
    /// </summary>
    public static UnsignedInt[] pow10 = {
        1,
           10,
          100,
         1000,
        10000,
       100000,
      1000000,
     10000000,
    100000000,
    1000000000
    };
    /// <summary>
    /// pdecimals becomes deccnt capped at 9 (the last pow10 index), or 0 when deccnt is negative.
    /// The value times 10^pdecimals is cast to ulong and written from the right. The dot character
    /// goes in the position reached after pdecimals digits, and none is written when pdecimals is
    /// 0. For 3.14159 with deccnt 2, valuel is 314 and the slot ends in 3, dot, 1, 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WritePositiveFloat(StringBuilder str, int index, int length, float valuef, int deccnt = 2, char blank = ' ') {
        int pdecimals = 0;
        for(int i = pow10.Length - 1; i >= 0; --i) {
            if(i <= deccnt) {
                pdecimals = i;
                break;
            }
        }
        // without rounding.
        ulong valuel = (ulong)(valuef * pow10[pdecimals]);
        for(int i = index + length - 1, charidx = index + length - 1, commaidx = 0; i >= index; --i) {
            char ch;
            if(commaidx >= 16) {
                ch = numChars[(int)CharacterMap.numDotIdx];
            } else
                if(valuel > 0) {
                    if(pdecimals > 0 && commaidx == pdecimals) {
                        ch = numChars[(int)CharacterMap.numDotIdx];
                    } else {
                        ch = numChars[valuel % 10];
                        valuel /= 10;
                        --charidx;
                    }
                } else {
                    if(pdecimals > 0 && commaidx == pdecimals) {
                        ch = numChars[(int)CharacterMap.numDotIdx];
                    } else if(charidx >= i - 1) {
                        ch = numChars[0];
                        --charidx;
                    } else {
                        ch = blank;
                    }
                }
            str[i] = ch;
            ++commaidx;
        }
    }

    /// <summary>
    /// Picks the largest unit whose threshold, one less than a power of 1000, the value reaches.
    /// For example, 1,500,000 passes 999999 and is written through WriteDecimal with base
    /// 1,000,000, then a dot goes at lastIndex - 3 and 'M' at lastIndex - 2. Values under 999 are
    /// written as a plain int in the first four positions, with a space at lastIndex.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteKMG1000(StringBuilder str, int lastIndex, long valuel, bool blank = false)
    {
        if(valuel >= 999999999999999L) {
            WriteDecimal(str, -1, 4, valuel, 1000000000000000L, blank);
            str[lastIndex - 3] = '.';
            str[lastIndex - 2] = 'P';
        } else
            if(valuel >= 999999999999L) {
                WriteDecimal(str, -1, 4, valuel, 1000000000000L, blank);
                str[lastIndex - 3] = '.';
                str[lastIndex - 2] = 'T';
            } else
                if(valuel >= 999999999L) {
                    WriteDecimal(str, -1, 4, valuel, 1000000000L,  blank);
                    str[lastIndex - 3] = '.';
                    str[lastIndex - 2] = 'G';
                } else
                    if(valuel >= 999999L) {
                        WriteDecimal(str, -1, 4, valuel, 1000000L, blank);
                        str[lastIndex - 3] = '.';
                        str[lastIndex - 2] = 'M';
                    } else
                        if(valuel >= 999L) {
                            WriteDecimal(str, -1, 4, valuel, 1000L, blank);
                            str[lastIndex - 3] = '.';
                            str[lastIndex - 2] = 'K';
                        } else {
                            str[lastIndex - 0] = ' ';
                            WriteSignedInt(str, 0, 4, (int)valuel);
                        }
    }

    /// <summary>
    /// Same unit choice as WriteKMG1000. Below 999 it sets the builder's last character to the
    /// space character through UpdSignedInt instead of writing a space at lastIndex.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteKMG(StringBuilder str, int lastIndex, long valuel, bool blank = false) 
    {
        if(valuel >= 999999999999999L) {
            WriteDecimal(str, -1, 4, valuel, 1000000000000000L, blank);
            str[lastIndex - 3] = '.';
            str[lastIndex - 2] = 'P';
        } else
            if(valuel >= 999999999999L) {
                WriteDecimal(str, -1, 4, valuel, 1000000000000L, blank);
                str[lastIndex - 3] = '.';
                str[lastIndex - 2] = 'T';
            } else
                if(valuel >= 999999999L) {
                    WriteDecimal(str, -1, 4, valuel, 1000000000L, blank);
                    str[lastIndex - 3] = '.';
                    str[lastIndex - 2] = 'G';
                } else
                    if(valuel >= 999999L) {
                        WriteDecimal(str, -1, 4, valuel, 1000000L, blank);
                        str[lastIndex - 3] = '.';
                        str[lastIndex - 2] = 'M';
                    } else
                        if(valuel >= 999L) {
                            WriteDecimal(str, -1, 4, valuel, 1000L, blank);
                            str[lastIndex - 3] = '.';
                            str[lastIndex - 2] = 'K';
                        } else {
                            UpdSignedInt(str, -1, valuel, (int)CharacterMap.numSpaceIdx);
                            WriteSignedInt(str, 0, 4, (int)valuel);
                        }
    }

    /// <summary>
    /// Same as WriteKMG, plus a 'W' at lastIndex - 1 after the unit letter, also for values under
    /// 999.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteKMGPower(StringBuilder str, int lastIndex, long valuel, bool blank = false) 
    {
        if(valuel >= 999999999999999L) {
            WriteDecimal(str, -1, 4, valuel, 1000000000000000L, blank);
            str[lastIndex - 3] = '.';
            str[lastIndex - 2] = 'P';
            str[lastIndex - 1] = 'W';
        } else
            if(valuel >= 999999999999L) {
                WriteDecimal(str, -1, 4, valuel, 1000000000000L, blank);
                str[lastIndex - 3] = '.';
                str[lastIndex - 2] = 'T';
                str[lastIndex - 1] = 'W';
            } else
                if(valuel >= 999999999L) {
                    WriteDecimal(str, -1, 4, valuel, 1000000000L, blank);
                    str[lastIndex - 3] = '.';
                    str[lastIndex - 2] = 'G';
                    str[lastIndex - 1] = 'W';
                } else
                    if(valuel >= 999999L) {
                        WriteDecimal(str, -1, 4, valuel, 1000000L, blank);
                        str[lastIndex - 3] = '.';
                        str[lastIndex - 2] = 'M';
                        str[lastIndex - 1] = 'W';
                    } else
                        if(valuel >= 999L) {
                            WriteDecimal(str, -1, 4, valuel, 1000L, blank);
                            str[lastIndex - 3] = '.';
                            str[lastIndex - 2] = 'K';
                            str[lastIndex - 1] = 'W';
                        } else {
                            UpdSignedInt(str, -1, valuel, (int)CharacterMap.numSpaceIdx);
                            WriteSignedInt(str, 0, 4, (int)valuel);
                            str[lastIndex - 1] = 'W';
                        }
    }

    /// <summary>
    /// Same as WriteKMGPower with 'J' in place of 'W'.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteKMGEnergy(StringBuilder str, int lastIndex, long valuel, bool blank = false) 
    {
        if(valuel >= 999999999999999L) {
            WriteDecimal(str, -1, 4, valuel, 1000000000000000L, blank);
            str[lastIndex - 3] = '.';
            str[lastIndex - 2] = 'P';
            str[lastIndex - 1] = 'J';
        } else
            if(valuel >= 999999999999L) {
                WriteDecimal(str, -1, 4, valuel, 1000000000000L, blank);
                str[lastIndex - 3] = '.';
                str[lastIndex - 2] = 'T';
                str[lastIndex - 1] = 'J';
            } else
                if(valuel >= 999999999L) {
                    WriteDecimal(str, -1, 4, valuel, 1000000000L, blank);
                    str[lastIndex - 3] = '.';
                    str[lastIndex - 2] = 'G';
                    str[lastIndex - 1] = 'J';
                } else
                    if(valuel >= 999999L) {
                        WriteDecimal(str, -1, 4, valuel, 1000000L, blank);
                        str[lastIndex - 3] = '.';
                        str[lastIndex - 2] = 'M';
                        str[lastIndex - 1] = 'J';
                    } else
                        if(valuel >= 999L) {
                            WriteDecimal(str, -1, 4, valuel, 1000L, blank);
                            str[lastIndex - 3] = '.';
                            str[lastIndex - 2] = 'K';
                            str[lastIndex - 1] = 'J';
                        } else {
                            UpdSignedInt(str, -1, valuel, (int)CharacterMap.numSpaceIdx);
                            WriteSignedInt(str, 0, 4, (int)valuel);
                            str[lastIndex - 1] = 'J';
                        }
    }

    /// <summary>
    /// Splits value into the whole count of b and the thousandths of b in the remainder: 1,500,000
    /// with b 1,000,000 gives 1 and 500000 / 1000 = 500. The fraction is written two positions
    /// right of the whole part. With blank set, the whole-part write gets zerodigits 3 instead of
    /// 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void WriteDecimal(StringBuilder str, int index, int length, long value, Int64 b, bool blank = false) {
        int zd = blank ? 3 : 0;
        StringBuilderUtility.WriteSignedInt(str, index, length, (int)(value / b), zd);
        StringBuilderUtility.WriteSignedInt(str, index + 2, length - 2, (int)((value % b) / (b / 1000)));
    }

    // Puts numChars[charIdx] in the slot at index (a negative index counts back from the end), the slot a
    // value below 1000 leaves free of a unit letter.
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void UpdSignedInt(StringBuilder str, int index, long value, int charIdx) {
        int pos = index < 0 ? str.Length + index : index;
        if(pos >= 0 && pos < str.Length) {
            str[pos] = numChars[charIdx];
        }
    }

    /// <summary>
    /// Removes characters from the front until it meets one found in CharacterMap.numMapChar that
    /// is not the space character. A leading character missing from that map is removed just like a
    /// space, and a builder with no stopping character ends empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TrimStart(StringBuilder str) {
        char ch;
        while(str.Length > 0) {
            ch = str[0];
            byte index;
            if(CharacterMap.numMapChar.TryGetValue(ch, out index)) {
                if(numChars[(int)CharacterMap.numSpaceIdx] != ch) {
                    return;
                }
            }
            str.Remove(0, 1);
        }
    }
}
