/*
 * Loads text files as UTF-8, noting and stripping a leading UTF-8 byte-order mark. Saves strings
 * either in a given encoding or as UTF-8 with that mark prepended. Every method opens with
 * OpenOrCreate, so a missing path is created.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;

public static class StringIO
{
    // 读写带有utf8 bom
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string LoadFromFile(string filename, out bool isUTF8BOM)
    {
        // A missing file is created empty, and the result is then an empty string with isUTF8BOM
        // false.
        FileStream fileStream = new FileStream(filename, FileMode.OpenOrCreate);
        int num = (int)fileStream.Length;
        Span<byte> buffer = new byte[num];
        fileStream.Read(buffer);
        fileStream.Position = 0;
        fileStream.Close();
        if (num >= 3 && buffer[0] == 239 && buffer[1] == 187 && buffer[2] == 191)
        {
            buffer = buffer.Slice(3);
            num -= 3;
            isUTF8BOM = true;
        }
        else
            isUTF8BOM = false;
        return Encoding.UTF8.GetString(buffer);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SaveToFile(string filename, string content, Encoding encoding)
    {
        FileStream fileStream = new FileStream(filename, FileMode.OpenOrCreate);
        byte[] bytes = encoding.GetBytes(content);
        fileStream.Write(bytes);
        // OpenOrCreate does not truncate, so the length is cut to the new bytes to drop the tail
        // of a longer old file.
        fileStream.SetLength(bytes.Length);
        fileStream.Position = 0;
        fileStream.Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SaveToFileUTF8BOM(string filename, string content)
    {
        FileStream fileStream = new FileStream(filename, FileMode.OpenOrCreate);
        Span<byte> bytes = Encoding.UTF8.GetBytes(content);
        byte[] buffer = new byte[]
        {
                239,
                187,
                191
        };
        fileStream.Write(buffer);
        fileStream.Write(bytes);
        // The length counts the three mark bytes plus the text.
        fileStream.SetLength(bytes.Length + 3);
        fileStream.Position = 0L;
        fileStream.Close();
    }
}
