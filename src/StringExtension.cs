using UnityEngine;
using System;
using System.Runtime.CompilerServices;

public static class StringExtension {
    // The string used as a format with the given arguments.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string Formatted(this string format, params object[] args) {
        return string.Format(format, args);
    }

    // The string cut to the given width, a character past ASCII counting as two; with ellipsis the cut one ends in "...".
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string TruncateByCharCode(this string s, int maxWidth, bool ellipsis) {
        if(s == null) {
            return s;
        }
        int width = 0;
        for(int i = 0; i < s.Length; i++) {
            width += s[i] < 128 ? 1 : 2;
            if(width > maxWidth) {
                return ellipsis ? s.Substring(0, i) + "..." : s.Substring(0, i);
            }
        }
        return s;
    }

    // The string cut to at most maxLength characters; with ellipsis the cut one ends in "...".
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string Truncate(this string s, int maxLength, bool ellipsis) {
        if(s == null || s.Length <= maxLength) {
            return s;
        }
        if(ellipsis && maxLength > 3) {
            return s.Substring(0, maxLength - 3) + "...";
        }
        return s.Substring(0, maxLength);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string Escape(this string s) {
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[^a-zA-Z0-9\- _\\/\.:=]");
        string output = regex.Replace(s, match => {
            char _c = match.Value[0];
            byte val;
            if(byte.TryParse(_c.ToString(), out val)) {
                return _c.ToString();
            } else {
                switch(_c) {
                case ' ':
                case '/':
                case '\\':
                case '.':
                case ':':
                case '=':
                case '-':
                case '_':
                    return _c.ToString();
                default:
                    return '_' + ((int)_c).ToString() + '_';
                }
            }
        });
        return output;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string Unescape(this string s) {
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"_([0-9]+)_");
        string output = regex.Replace(s, match => {
            int code;
            if(!int.TryParse(match.Groups[1].Value, out code) || code > char.MaxValue) {
                return match.Value;
            }
            return "" + (char)code;
        });
        return output;
    }

    // Where the text holds a text the code keeps hidden under the argument: it decodes nothing and finds nothing (-1).
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int VFTranslateIndexOf(this string s, string arg) {
        return -1;
    }
}
