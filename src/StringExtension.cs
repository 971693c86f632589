using UnityEngine;
using System;
using System.Runtime.CompilerServices;

public static class StringExtension {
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
            return "" + (char)int.Parse(match.Groups[1].Value);
        });
        return output;
    }
}
