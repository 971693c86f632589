/*
 * Static helpers for a Unity project: filling and walking arrays of any rank, reading and writing
 * single bits at every integer width, binary serialization with a round-trip check, XOR masking
 * and file I/O, packing vectors and quaternions into byte buffers, interpolation and spline math,
 * closest-point and triangle tests, matrix decomposition, name-based reflection and Transform
 * hierarchy walks. The object file helpers form a chain. WriteObjectToFile runs Serialize,
 * optionally EncryptDecrypt, then WriteFile. ReadObjectFromFile runs ReadFile, optionally
 * EncryptDecrypt, then Deserialize, so writer and reader must agree on the flag. ArrayToString
 * builds its text through TraverseArray's three callbacks. The only shared state is the static
 * random generator.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

namespace GALRIDOR {
	/// <summary>
	/// Holds only static members and constants, so a Kit value carries no state and the type acts
	/// as a namespace for the helpers.
	/// </summary>
	public struct Kit {
		/// <summary>
		/// Seeded from the hash of a fresh GUID, so separate runs start from different sequences;
		/// this one generator is shared by every caller.
		/// </summary>
		public static readonly System.Random random = new System.Random(System.Guid.NewGuid().GetHashCode());
		public const float Sqrt2 = 1.41421356F;
		public const float Sqrt3 = 1.73205078f;
		public const float OneMillionth = 1F / 1000000;
		public const float Million = 1000000;

		/// <summary>
		/// 为数组的一部分赋值
		/// </summary>
		/// <typeparam name="T">数组元素类型</typeparam>
		/// <param name="array">要赋值的数组</param>
		/// <param name="value">值</param>
		/// <param name="index">开始下标</param>
		/// <param name="count">个数</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetElementsInArray<T>(T[] array, T value, int index = 0, int count = 0) {
			// A count of zero or less means "to the end", and an end past the array is clamped.
			// Example: length 4, index 2, count 3 gives end 5, clamped to 4, so only slots 2 and 3
			// are filled. The index itself is not clamped.
			int end = index + count; if (count <= 0 || end > array.Length) end = array.Length;
			for (int i = index; i < end; ++i) array[i] = value;
		}

		/// <summary>
		/// 为二维数组的一部分赋值
		/// </summary>
		/// <typeparam name="T">数组元素类型</typeparam>
		/// <param name="array">要赋值的数组</param>
		/// <param name="value">值</param>
		/// <param name="beginRow">开始行下标</param>
		/// <param name="beginCol">开始列下标</param>
		/// <param name="endRow">结束行下标</param>
		/// <param name="endCol">结束列下标</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetElementsInArray<T>(T[,] array, T value, int beginRow = 0, int beginCol = 0, int endRow = 0, int endCol = 0) {
			// An end of zero or less, or one past the dimension, means the full extent; ends are
			// exclusive and the begin indices are used as given.
			if (endRow <= 0 || endRow > array.GetLength(0)) endRow = array.GetLength(0);
			if (endCol <= 0 || endCol > array.GetLength(1)) endCol = array.GetLength(1);
			for (int i = beginRow; i < endRow; ++i) for (int j = beginCol; j < endCol; ++j) array[i, j] = value;
		}

		/// <summary>
		/// 遍历数组
		/// </summary>
		/// <param name="array">数组</param>
		/// <param name="onElement">要为元素执行的操作</param>
		/// <param name="beginDimension">遍历维度时，开始时执行的操作</param>
		/// <param name="endDimension">遍历维度时，结束时执行的操作</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TraverseArray(Array array, System.Action<int, int[]> onElement, System.Action<int, int[]> beginDimension = null, System.Action<int, int[]> endDimension = null) {
			// One indices array, sized to the rank, is shared by the whole recursion and rewritten
			// in place. Callbacks that keep indices must copy the array.
			TraverseArrayDimension(array, onElement, beginDimension, endDimension, 0, new int[array.Rank]);
		}

		/// <summary>
		/// 遍历数组维度
		/// </summary>
		/// <param name="array">数组</param>
		/// <param name="onElement">要为元素执行的操作</param>
		/// <param name="beginDimension">遍历维度时，开始时执行的操作</param>
		/// <param name="endDimension">遍历维度时，结束时执行的操作</param>
		/// <param name="dimension">当前维度</param>
		/// <param name="indices">维度与维度的下标</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TraverseArrayDimension(Array array, System.Action<int, int[]> onElement, System.Action<int, int[]> beginDimension, System.Action<int, int[]> endDimension, int dimension, int[] indices) {
			// Reaching dimension == Rank means every index is fixed, so onElement gets the full
			// index tuple; its first argument is always the rank here.
			if (dimension == array.Rank) { onElement(dimension, indices); return; }
			if (beginDimension != null) beginDimension(dimension, indices);
			// The loop counter lives inside the shared indices array, so deeper levels and the
			// callbacks see the current position without extra parameters.
			for (indices[dimension] = 0; indices[dimension] < array.GetLength(dimension); ++indices[dimension])
				TraverseArrayDimension(array, onElement, beginDimension, endDimension, dimension + 1, indices);
			// The loop has run to completion, so indices[dimension] equals GetLength(dimension)
			// when endDimension runs, one past the last valid index.
			if (endDimension != null) endDimension(dimension, indices);
		}

		/// <summary>
		/// 将数组转化为易于阅读的字符串
		/// </summary>
		/// <param name="array">数组</param>
		/// <returns>字符串</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ArrayToString(Array array) {
			// The leading line break puts the first "new[" on a fresh line.
			var builder = new StringBuilder(); builder.AppendLine();
			// The element callback gets d == Rank and reads i[d - 1], the innermost index, to end
			// a row with a line break after its last element and join the others with ", ".
			// beginDimension indents by d tabs only before the first sub-array of each parent.
			// endDimension closes the innermost level with "]" and outer levels with "]," plus a
			// line break. For a 1-D array {1, 2} this yields "new[1, 2", a line break, then "]".
			TraverseArray(array,
				(d, i) => { builder.Append(array.GetValue(i)); if (d > 0 && i[d - 1] >= array.GetLength(d - 1) - 1) builder.AppendLine(); else builder.Append(", "); },
				(d, i) => { if (d > 0 && i[d - 1] == 0) builder.Append('\t', d); builder.Append("new["); },
				(d, i) => { if (d == array.Rank - 1) builder.Append(']'); else { builder.Append("],"); builder.AppendLine(); } }
			); return builder.ToString();
		}

		/// <summary>
		/// Clears one bit by AND-ing with the inverted mask. The narrow types are widened to int
		/// for the shift and cast back. C# masks int shift counts to 0–31 and long ones to 0–63, so
		/// bit 33 on an int acts as bit 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static sbyte SetBit0(sbyte value, int bit) { return (sbyte)(value & ~(1 << bit)); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte SetBit0(byte value, int bit) { return (byte)(value & ~(1 << bit)); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static short SetBit0(short value, int bit) { return (short)(value & ~(1 << bit)); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ushort SetBit0(ushort value, int bit) { return (ushort)(value & ~(1 << bit)); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int SetBit0(int value, int bit) { return value & ~(1 << bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint SetBit0(uint value, int bit) { return value & ~((uint)1 << bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long SetBit0(long value, int bit) { return value & ~((long)1 << bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ulong SetBit0(ulong value, int bit) { return value & ~((ulong)1 << bit); }
		/// <summary>
		/// Sets one bit by OR-ing the mask. With sbyte or short, setting the top bit (7 or 15)
		/// casts back as a negative number, for example SetBit1((sbyte)0, 7) gives -128.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static sbyte SetBit1(sbyte value, int bit) { return (sbyte)(value | (1 << bit)); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte SetBit1(byte value, int bit) { return (byte)(value | (1 << bit)); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static short SetBit1(short value, int bit) { return (short)(value | (1 << bit)); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ushort SetBit1(ushort value, int bit) { return (ushort)(value | (1 << bit)); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int SetBit1(int value, int bit) { return value | (1 << bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint SetBit1(uint value, int bit) { return value | ((uint)1 << bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long SetBit1(long value, int bit) { return value | ((long)1 << bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ulong SetBit1(ulong value, int bit) { return value | ((ulong)1 << bit); }
		/// <summary>
		/// Chooses SetBit1 or SetBit0 from the flag, so it inherits their shift-count masking and
		/// narrowing casts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static sbyte SetBit(sbyte value, int bit, bool is1) { return is1 ? SetBit1(value, bit) : SetBit0(value, bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte SetBit(byte value, int bit, bool is1) { return is1 ? SetBit1(value, bit) : SetBit0(value, bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static short SetBit(short value, int bit, bool is1) { return is1 ? SetBit1(value, bit) : SetBit0(value, bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ushort SetBit(ushort value, int bit, bool is1) { return is1 ? SetBit1(value, bit) : SetBit0(value, bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int SetBit(int value, int bit, bool is1) { return is1 ? SetBit1(value, bit) : SetBit0(value, bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint SetBit(uint value, int bit, bool is1) { return is1 ? SetBit1(value, bit) : SetBit0(value, bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long SetBit(long value, int bit, bool is1) { return is1 ? SetBit1(value, bit) : SetBit0(value, bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ulong SetBit(ulong value, int bit, bool is1) { return is1 ? SetBit1(value, bit) : SetBit0(value, bit); }
		/// <summary>
		/// Toggles one bit with XOR, so calling it twice with the same bit restores the value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static sbyte ReverseBit(sbyte value, int bit) { return (sbyte)(value ^ (1 << bit)); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte ReverseBit(byte value, int bit) { return (byte)(value ^ (1 << bit)); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static short ReverseBit(short value, int bit) { return (short)(value ^ (1 << bit)); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ushort ReverseBit(ushort value, int bit) { return (ushort)(value ^ (1 << bit)); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ReverseBit(int value, int bit) { return value ^ (1 << bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint ReverseBit(uint value, int bit) { return value ^ ((uint)1 << bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long ReverseBit(long value, int bit) { return value ^ ((long)1 << bit); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ulong ReverseBit(ulong value, int bit) { return value ^ ((ulong)1 << bit); }
		/// <summary>
		/// Shifts the bit down to position 0 and tests it. Signed values are sign-extended to int
		/// first, so a bit beyond the type's width reads the sign: bit 10 of (sbyte)-1 is true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetBit(sbyte value, int bit) { return ((value >> bit) & 1) == 1; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetBit(byte value, int bit) { return ((value >> bit) & 1) == 1; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetBit(short value, int bit) { return ((value >> bit) & 1) == 1; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetBit(ushort value, int bit) { return ((value >> bit) & 1) == 1; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetBit(int value, int bit) { return ((value >> bit) & 1) == 1; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetBit(uint value, int bit) { return ((value >> bit) & 1) == 1; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetBit(long value, int bit) { return ((value >> bit) & 1) == 1; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetBit(ulong value, int bit) { return ((value >> bit) & 1) == 1; }

		/// <summary>
		/// 序列化对象
		/// </summary>
		/// <param name="obj">要序列化的对象</param>
		/// <param name="array">传出的数组</param>
		/// <param name="count">数组中有效元素的个数</param>
		/// <returns>执行成功返回 True，否则返回 False</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Serialize(object obj, out byte[] array, out int count) {
			// GetBuffer returns the stream's internal buffer, which can be longer than the data,
			// so count carries the real length and callers must use it instead of array.Length. An
			// exception from the Serialize call itself is outside the try and reaches the caller.
			// Only a failed read-back returns false, with array null and count 0.
			bool success; MemoryStream stream = new MemoryStream();
			// Serialize and get the results
			new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, obj); array = stream.GetBuffer(); count = (int)stream.Length;
			// Determine whether the serialization is successful
			try { Deserialize(array, 0, count); success = true; } catch { success = false; if (!success) { array = null; count = 0; } }
			// Close and return
			stream.Close(); return success;
		}
		/// <summary>
		/// 反序列化对象
		/// </summary>
		/// <param name="array">要反序列化的数组</param>
		/// <param name="index">数组的起始位置</param>
		/// <param name="count">数组中有效元素的个数</param>
		/// <returns>返回反序列化对象</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object Deserialize(byte[] array, int index = 0, int count = 0) {
			// A count of zero or less, or one that runs past the array, is replaced by everything
			// from index to the end.
			if (count <= 0 || index + count > array.Length) count = array.Length - index;
			MemoryStream stream = new MemoryStream(array, index, count); return new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream);
		}

		/// <summary>
		/// 加解密数组
		/// </summary>
		/// <param name="key">密钥</param>
		/// <param name="array">要加解密的数组</param>
		/// <param name="index">数组的起始位置</param>
		/// <param name="count">数组中有效元素的个数</param>
		/// <returns>返回加解密数组</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int EncryptDecrypt(uint key, byte[] array, int index = 0, int count = 0) {
			// The key's bytes come out in the machine's byte order, and the array is XOR-ed with
			// them in a repeating cycle. Example: with key bytes k0–k3 and six bytes to process,
			// bytes 0–3 use k0–k3 and bytes 4–5 use k0 and k1. Running it again with the same key
			// restores the data.
			byte[] a = BitConverter.GetBytes(key);
			int i = 0;
			if (count <= 0 || index + count > array.Length) count = array.Length - index;
			// When the clamped count is zero (index at the array's end), the loop never runs and 0
			// is returned.
			while (i < count) {
				for (int j = 0; j < a.Length; j++) {
					// The corresponding byte of the key encrypts or decrypts the byte of the array
					array[i + index] ^= a[j];
					// Returning from inside the inner loop stops partway through the key cycle, so
					// the count need not be a multiple of the key length.
					if (++i >= count) return i;
				}
			}
			// Return the number of bytes handled
			return i;
		}

		/// <summary>
		/// 读取文件
		/// </summary>
		/// <param name="filePath">读取的文件路径</param>
		/// <param name="read">读取的操作</param>
		/// <param name="encoding">字符编码</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ReadFile(string filePath, Action<BinaryReader> read, Encoding encoding = null) {
			// The encoding affects only string reads through the BinaryReader; raw byte reads
			// ignore it. Both usings dispose reader and stream even if the callback throws.
			if (encoding == null) encoding = Encoding.UTF8;
			using (FileStream stream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Read)) using (BinaryReader reader = new BinaryReader(stream, encoding)) read(reader);
		}
		/// <summary>
		/// 写入文件
		/// </summary>
		/// <param name="filePath">写入的文件路径</param>
		/// <param name="write">写入的操作</param>
		/// <param name="encoding">字符编码</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteFile(string filePath, Action<BinaryWriter> write, Encoding encoding = null) {
			if (encoding == null) encoding = Encoding.UTF8;
			// FileMode.Create truncates an existing file, so whatever the callback writes replaces
			// the old content entirely.
			using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write)) using (BinaryWriter writer = new BinaryWriter(stream, encoding)) write(writer);
		}

		/// <summary>
		/// 将对象写入文件
		/// </summary>
		/// <param name="obj">要写入的对象</param>
		/// <param name="filePath">写入的文件路径</param>
		/// <param name="encrypt">是否加密</param>
		/// <returns>执行成功返回 True，否则返回 False</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool WriteObjectToFile(object obj, string filePath, bool encrypt = false) {
			// When the read-back check fails, the method returns false before the file is opened,
			// so an existing file is left unchanged.
			if (!Serialize(obj, out byte[] array, out int count)) return false;
			// The key constant here must match the one in ReadObjectFromFile; changing only one of
			// them breaks reading back encrypted files.
			if (encrypt) EncryptDecrypt(0, array, 0, count);
			WriteFile(filePath, writer => {
				// Writes only count bytes, because the buffer from Serialize can hold unused slack
				// past the data.
				writer.Write(array, 0, count);
			}); return true;
		}

		/// <summary>
		/// 从文件读取对象
		/// </summary>
		/// <param name="filePath">读取的文件路径</param>
		/// <param name="decrypt">是否解密</param>
		/// <returns>返回对象</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object ReadObjectFromFile(string filePath, bool decrypt = false) {
			byte[] array = null;
			// The lambda assigns the captured local and reads the whole file. Decryption covers
			// the full array because EncryptDecrypt treats the default count of 0 as "all".
			ReadFile(filePath, reader => { array = reader.ReadBytes((int)reader.BaseStream.Length); if (decrypt) EncryptDecrypt(0, array); });
			// Deserialize with default index and count reads the entire array.
			return Deserialize(array);
		}

		/// <summary>
		/// 向字节数组写入三维向量值
		/// </summary>
		/// <param name="buffer">要写入的字节数组</param>
		/// <param name="offset">插入的位置下标，插入完成后会向后移动此偏移量</param>
		/// <param name="value">要写入的三维向量值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteToBuffer(byte[] buffer, ref int offset, Vector3 value) {
			// Writes x, y and z as 4-byte floats in machine byte order, 12 bytes in all, and
			// advances offset. The buffer needs 12 free bytes from offset. ReadVector3FromBuffer
			// reads them back in the same order.
			byte[] arry = BitConverter.GetBytes(value.x);
			Array.Copy(arry, 0, buffer, offset, arry.Length);
			offset += arry.Length;
			arry = BitConverter.GetBytes(value.y);
			Array.Copy(arry, 0, buffer, offset, arry.Length);
			offset += arry.Length;
			arry = BitConverter.GetBytes(value.z);
			Array.Copy(arry, 0, buffer, offset, arry.Length);
			offset += arry.Length;
		}


		/// <summary>
		/// 从字节数组读取三维向量值
		/// </summary>
		/// <param name="buffer">要读取的字节数组</param>
		/// <param name="offset">读取的位置下标，读取完成后会向后移动此偏移量</param>
		/// <returns>读取到的三维向量值</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Vector3 ReadVector3FromBuffer(byte[] buffer, ref int offset) {
			// Reads three floats in the order WriteToBuffer wrote them and advances offset by 12,
			// so calls can be chained through one buffer.
			Vector3 vector;
			vector.x = BitConverter.ToSingle(buffer, offset);
			offset += sizeof(float);
			vector.y = BitConverter.ToSingle(buffer, offset);
			offset += sizeof(float);
			vector.z = BitConverter.ToSingle(buffer, offset);
			offset += sizeof(float);
			return vector;
		}

		/// <summary>
		/// 向字节数组写入四元数值
		/// </summary>
		/// <param name="buffer">要写入的字节数组</param>
		/// <param name="offset">插入的位置下标，插入完成后会向后移动此偏移量</param>
		/// <param name="value">要写入的四元数值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteToBuffer(byte[] buffer, ref int offset, Quaternion value) {
			// Writes x, y, z and w as 4-byte floats, 16 bytes in all, and advances offset. The
			// order must match ReadQuaternionFromBuffer.
			byte[] arry = BitConverter.GetBytes(value.x);
			Array.Copy(arry, 0, buffer, offset, arry.Length);
			offset += arry.Length;
			arry = BitConverter.GetBytes(value.y);
			Array.Copy(arry, 0, buffer, offset, arry.Length);
			offset += arry.Length;
			arry = BitConverter.GetBytes(value.z);
			Array.Copy(arry, 0, buffer, offset, arry.Length);
			offset += arry.Length;
			arry = BitConverter.GetBytes(value.w);
			Array.Copy(arry, 0, buffer, offset, arry.Length);
			offset += arry.Length;
		}


		/// <summary>
		/// 从字节数组读取四元数值
		/// </summary>
		/// <param name="buffer">要读取的字节数组</param>
		/// <param name="offset">读取的位置下标，读取完成后会向后移动此偏移量</param>
		/// <returns>读取到的四元数值</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion ReadQuaternionFromBuffer(byte[] buffer, ref int offset) {
			// Reads x, y, z and w in write order and advances offset by 16. No normalization is
			// applied, so the values come back exactly as stored.
			Quaternion q;
			q.x = BitConverter.ToSingle(buffer, offset);
			offset += sizeof(float);
			q.y = BitConverter.ToSingle(buffer, offset);
			offset += sizeof(float);
			q.z = BitConverter.ToSingle(buffer, offset);
			offset += sizeof(float);
			q.w = BitConverter.ToSingle(buffer, offset);
			offset += sizeof(float);
			return q;
		}


		/// <summary>
		/// 交换变量
		/// </summary>
		/// <typeparam name="T">类型</typeparam>
		/// <param name="a">变量 a</param>
		/// <param name="b">变量 b</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Swap<T>(ref T a, ref T b) { T t = a; a = b; b = t; }

		/// <summary>
		/// 判断集合是否为空（相当于 Java 的判断引用是否为 <see langword="null" />）
		/// </summary>
		/// <param name="collection">集合</param>
		/// <returns>执行成功返回 True，否则返回 False</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsNullOrEmpty(ICollection collection) { return collection == null || collection.Count <= 0; }

		/// <summary>
		/// 判断此字符是否是数字
		/// </summary>
		/// <param name="c">字符</param>
		/// <returns>执行成功返回 True，否则返回 False</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsDigit(char c) { return c >= '0' && c <= '9'; }
		/// <summary>
		/// 判断此字符是否是小写字母
		/// </summary>
		/// <param name="c">字符</param>
		/// <returns>执行成功返回 True，否则返回 False</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsLower(char c) { return c >= 'a' && c <= 'z'; }
		/// <summary>
		/// 判断此字符是否是大写字母
		/// </summary>
		/// <param name="c">字符</param>
		/// <returns>执行成功返回 True，否则返回 False</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsUpper(char c) { return c >= 'A' && c <= 'Z'; }
		/// <summary>
		/// 判断此字符是否是字母
		/// </summary>
		/// <param name="c">字符</param>
		/// <returns>执行成功返回 True，否则返回 False</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsLowerOrUpper(char c) { return IsLower(c) || IsUpper(c); }

		/// <summary>
		/// Returns the sign as -1, 0 or 1. Unlike Mathf.Sign, zero gives 0, and NaN also gives 0
		/// because both comparisons are false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float Normalize(float value) {
			if (value > 0) return 1;
			else if (value < 0) return -1;
			return 0;
		}

		/// <summary>
		/// Mirrors the curve in time by evaluating it at 1 - t. With a linear interpolate, t = 0.25
		/// gives 0.75.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float InverseInterpolate(float t, Func<float, float> interpolate) {
			return interpolate(1 - t);
		}
		/// <summary>
		/// Rises over [0, t1), holds at 1 over [t1, t2) and falls over [t2, 1] by mirroring the
		/// same curve. It expects t in [0, 1] and t2 below 1. Example with a linear curve, t1 = 0.2
		/// and t2 = 0.8: t = 0.1 gives 0.5, t = 0.5 gives 1, t = 0.9 gives interpolate(1 - 0.5) =
		/// 0.5, and t = 1 gives 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float InterpolateInThreePhases(float t, float t1, float t2, Func<float, float> interpolate) {
			if (t < t1) return interpolate(t / t1);
			else if (t < t2) return 1;
			else return InverseInterpolate((t - t2) / (1 - t2), interpolate);
		}

		/// <summary>
		/// Evaluates a cubic Hermite segment from p1 (at t = 0) to p2 (at t = 1), with tangents
		/// scaled from p2 - p0 and p3 - p1. Check at t = 0: b2 = 1 and the others are 0, giving p1.
		/// At t = 1: b3 = 1, giving p2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float CardinalSpline(float p0, float p1, float p2, float p3, float t, float tension = 0.5F) {
			float t2 = t * t;
			float t3 = t2 * t;
			// The tangent factor. Tension 0.5 gives s = 0.25, and tension 0 gives s = 0.5, the
			// Catmull-Rom case. Higher tension flattens the curve toward straight segments.
			float s = (1 - tension) / 2;

			float b1 = s * ((-t3 + (2 * t2)) - t);
			float b2 = s * (-t3 + t2) + (2 * t3 - 3 * t2 + 1);
			float b3 = s * (t3 - 2 * t2 + t) + (-2 * t3 + 3 * t2);
			float b4 = s * (t3 - t2);

			// The four basis weights sum to 1 for every t, so adding the same offset to all points
			// moves the result by that offset.
			return p0 * b1 + p1 * b2 + p2 * b3 + p3 * b4;
		}
		/// <summary>
		/// Same basis as the float overload, applied per component through Vector3 scaling.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Vector3 CardinalSpline(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t, float tension = 0.5F) {
			float t2 = t * t;
			float t3 = t2 * t;
			float s = (1 - tension) / 2;

			float b1 = s * ((-t3 + (2 * t2)) - t);
			float b2 = s * (-t3 + t2) + (2 * t3 - 3 * t2 + 1);
			float b3 = s * (t3 - 2 * t2 + t) + (-2 * t3 + 3 * t2);
			float b4 = s * (t3 - t2);

			return p0 * b1 + p1 * b2 + p2 * b3 + p3 * b4;
		}

		/// <summary>
		/// Projects point onto the segment and returns the projection's fraction along it, clamped
		/// to [0, 1]. Example: start (0,0,0), end (2,0,0), point (1,5,0) gives 2 / 4 = 0.5; point
		/// (3,0,0) gives 1.5, clamped to 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float ClosestPoint01(Vector3 start, Vector3 end, Vector3 point) {
			Vector3 v = end - start;
			float m = Vector3.Dot(v, point - start) / v.sqrMagnitude;
			return m > 1 ? 1 : (m < 0 ? 0 : m);
		}
		/// <summary>
		/// Returns the signed distance from start to the projection along the infinite line,
		/// without clamping. With the same start and end, point (3,0,0) gives 6 / 2 = 3, and points
		/// behind start give negative values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float ClosestPoint2Straight(Vector3 start, Vector3 end, Vector3 point) {
			Vector3 v = end - start;
			return Vector3.Dot(v, point - start) / v.magnitude;
		}

		/// <summary>
		/// Reflects vector across the line through the origin along axis, computed as 2 · (v·a) /
		/// |a|² · a − v. Axis need not be unit length. Example: axis (1,0) and vector (1,1) give d
		/// = 2 and the result (1,-1).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Vector2 VectorAxisymmetric(Vector2 axis, Vector2 vector) { float m = axis.x * axis.x + axis.y * axis.y; float d = (vector.x * axis.x + vector.y * axis.y) * 2 / m; return new Vector2(d * axis.x - vector.x, d * axis.y - vector.y); }
		/// <summary>
		/// Same projection as ClosestPoint01, but returns the point itself, snapping to the nearer
		/// endpoint when the fraction falls outside [0, 1].
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Vector3 ClosestPoint(Vector3 start, Vector3 end, Vector3 point) {
			Vector3 v = end - start;
			float m = Vector3.Dot(v, point - start) / v.sqrMagnitude;
			return m > 1 ? end : (m < 0 ? start : start + v * m);
		}

		/// <summary>
		/// Finds the closest pair of points between two segments. Each segment's parameter is kept
		/// as a numerator over a denominator (aN/aD and bN/bD), so clamping can change either part
		/// before the single division at the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ClosestPoint(Vector3 startA, Vector3 endA, Vector3 startB, Vector3 endB, out Vector3 pointA, out Vector3 pointB) {
			// m and n are dot products of each direction with w, the vector between the starts. A,
			// B and C are the squared length of A, the cross dot and the squared length of B.
			// Doubles reduce cancellation in A·C − B².
			Vector3 c = endA - startA, s = endB - startB, w = startA - startB; double m = Vector3.Dot(c, w), n = Vector3.Dot(s, w);
			double A = c.sqrMagnitude, B = Vector3.Dot(c, s), C = s.sqrMagnitude;
			// aD is zero when the segments are parallel, because A·C − B² vanishes exactly then.
			double aN, bN; double aD = A * C - B * B, bD = aD;
			// For parallel segments, segment A's parameter is fixed at 0 and B's is solved from
			// startA alone. The denominator 1 avoids dividing by zero.
			if (aD <= 0) { aN = 0; aD = 1; bN = n; bD = C; } else {
				aN = B * n - C * m; bN = A * n - B * m;
				// When A's parameter leaves [0, 1], it is pinned to the nearer end and B's
				// parameter is re-solved for that endpoint (n over C, or n + B over C).
				if (aN < 0) { aN = 0; bN = n; bD = C; } else if (aN > aD) { aN = aD; bN = n + B; bD = C; }
			}
			// If B's parameter then leaves [0, 1], it is pinned, and A's parameter is re-solved
			// against that end of B and clamped again. This second pass is what yields a correct
			// endpoint-to-endpoint answer.
			if (bN < 0) { bN = 0; if (-m < 0) aN = 0; else if (-m > A) aN = aD; else { aN = -m; aD = A; } }
			else if (bN > bD) { bN = bD; if ((-m + B) < 0) aN = 0; else if ((-m + B) > A) aN = aD; else { aN = (-m + B); aD = A; } }
			// The ratios convert back to positions along each segment's direction from its start.
			pointA = c * (float)(aN / aD) + startA; pointB = s * (float)(bN / bD) + startB;
		}

		/// <summary>
		/// Expresses P − A as u·(C − A) + v·(B − A) and accepts the point when u and v are both
		/// non-negative and their sum is at most 1. Points on an edge count as inside.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool PointinTriangle(Vector2 A, Vector2 B, Vector2 C, Vector2 P) {
			Vector2 v0 = C - A, v1 = B - A, v2 = P - A;
			float dot00 = Vector2.Dot(v0, v0), dot01 = Vector2.Dot(v0, v1), dot02 = Vector2.Dot(v0, v2);
			float dot11 = Vector2.Dot(v1, v1), dot12 = Vector2.Dot(v1, v2);
			// The reciprocal of the Gram determinant is computed once and shared by both
			// barycentric coordinates.
			float inverDeno = 1 / (dot00 * dot11 - dot01 * dot01);

			float u = (dot11 * dot02 - dot01 * dot12) * inverDeno;
			if (u < 0 || u > 1) return false;

			float v = (dot00 * dot12 - dot01 * dot02) * inverDeno;
			if (v < 0 || v > 1) return false;

			// Separate early checks for u and v skip computing v when u already fails; this last
			// check bounds their sum.
			return u + v <= 1;
		}

		/// <summary>
		/// Column 3 holds the translation; the implicit Vector4-to-Vector3 conversion drops its w.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Vector3 GetPositionOfMatrix(ref Matrix4x4 matrix) { return matrix.GetColumn(3); }

		/// <summary>
		/// Builds each quaternion component's magnitude from the diagonal, clamped at 0 before the
		/// square root, then gives x, y and z the sign of the matching off-diagonal difference; w
		/// stays non-negative. The formulas hold for a pure rotation in the upper-left 3×3, so
		/// scaled matrices give non-unit results. When a component is 0, Mathf.Sign returns 1 and
		/// the component stays 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Quaternion GetRotationOfMatrix(ref Matrix4x4 matrix) { Quaternion q; q.w = Mathf.Sqrt(Mathf.Max(0, 1 + matrix.m00 + matrix.m11 + matrix.m22)) / 2; q.x = Mathf.Sqrt(Mathf.Max(0, 1 + matrix.m00 - matrix.m11 - matrix.m22)) / 2; q.y = Mathf.Sqrt(Mathf.Max(0, 1 - matrix.m00 + matrix.m11 - matrix.m22)) / 2; q.z = Mathf.Sqrt(Mathf.Max(0, 1 - matrix.m00 - matrix.m11 + matrix.m22)) / 2; q.x *= Mathf.Sign(q.x * (matrix.m21 - matrix.m12)); q.y *= Mathf.Sign(q.y * (matrix.m02 - matrix.m20)); q.z *= Mathf.Sign(q.z * (matrix.m10 - matrix.m01)); return q; }

		/// <summary>
		/// Takes each scale axis as the length of the matching basis column. Lengths are never
		/// negative, so a mirrored axis comes back with positive scale.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Vector3 GetScaleOfMatrix(ref Matrix4x4 matrix) {
			Vector3 v;
			Vector3 col0 = matrix.GetColumn(0);
			Vector3 col1 = matrix.GetColumn(1);
			Vector3 col2 = matrix.GetColumn(2);
			v.x = col0.magnitude;
			v.y = col1.magnitude;
			v.z = col2.magnitude;
			return v;
		}

		/// <summary>
		/// Type.GetField(string) finds only public fields, instance or static, so private fields
		/// give null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static FieldInfo GetFieldInfo(object instance, string fieldName) { return instance.GetType().GetField(fieldName); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static FieldInfo GetFieldInfo<T>(string fieldName) { return typeof(T).GetField(fieldName); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PropertyInfo GetPropertyInfo(object instance, string propertyName) { return instance.GetType().GetProperty(propertyName); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PropertyInfo GetPropertyInfo<T>(string propertyName) { return typeof(T).GetProperty(propertyName); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MethodInfo GetMethodInfo(object instance, string methodName) { return instance.GetType().GetMethod(methodName); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MethodInfo GetMethodInfo<T>(string methodName) { return typeof(T).GetMethod(methodName); }

		/// <summary>
		/// Returns null both when the field is missing and when its value is null; callers cannot
		/// tell these apart.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetFieldValue(object instance, string fieldName) { FieldInfo f = GetFieldInfo(instance, fieldName); return f == null ? null : f.GetValue(instance); }
		/// <summary>
		/// The generic versions pass a null target, so they work only for static members of T.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetFieldValue<T>(string fieldName) { FieldInfo f = GetFieldInfo<T>(fieldName); return f == null ? null : f.GetValue(null); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetFieldValue(object instance, string fieldName, object value) {
			FieldInfo f = GetFieldInfo(instance, fieldName);
			if (f != null) f.SetValue(instance, value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetFieldValue<T>(string fieldName, object value) { FieldInfo f = GetFieldInfo<T>(fieldName); if (f != null) f.SetValue(null, value); }
		/// <summary>
		/// Property reads and writes use the same public-only lookup, and a missing property is
		/// ignored on set and gives null on get.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetPropertyValue(object instance, string propertyName) { PropertyInfo p = GetPropertyInfo(instance, propertyName); return p == null ? null : p.GetValue(instance); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetPropertyValue<T>(string propertyName) { PropertyInfo p = GetPropertyInfo<T>(propertyName); return p == null ? null : p.GetValue(null); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetPropertyValue(object instance, string propertyName, object value) { PropertyInfo p = GetPropertyInfo(instance, propertyName); if (p != null) p.SetValue(instance, value); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetPropertyValue<T>(string propertyName, object value) { PropertyInfo p = GetPropertyInfo<T>(propertyName); if (p != null) p.SetValue(null, value); }
		/// <summary>
		/// GetMethod(string) throws when the name is overloaded, and a missing method gives null,
		/// the same as a method that returns null or void.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object InvokeMethod(object instance, string methodName, params object[] param) { MethodInfo method = GetMethodInfo(instance, methodName); return method == null ? null : method.Invoke(instance, param); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object InvokeMethod<T>(string methodName, params object[] param) { MethodInfo method = GetMethodInfo<T>(methodName); return method == null ? null : method.Invoke(null, param); }

		/// <summary>
		/// Dividing by the frequency keeps a fixed number of physics steps per real second.
		/// Example: timeScale 0.5 and frequency 50 give a fixedDeltaTime of 0.01 game-seconds,
		/// which pass in 0.02 real seconds, still 50 steps each real second.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetTimeScaleAndFixedFrequency(float timeScale, float fixedFrequency = 50) { Time.timeScale = timeScale; Time.fixedDeltaTime = timeScale / fixedFrequency; }

		/// <summary>
		/// Reads the bytes as R, G, B, A from high to low and scales each to [0, 1]. The &amp; 0xFF
		/// mask discards the sign bits that &gt;&gt; copies down from a negative int. Example:
		/// 0xFF8000FF gives r = 1, g ≈ 0.502, b = 0, a = 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Color IntRGBAToColor(int rgba) { Color c; c.r = ((rgba >> 24) & 0xFF) / 255.0F; c.g = ((rgba >> 16) & 0xFF) / 255.0F; c.b = ((rgba >> 8) & 0xFF) / 255.0F; c.a = ((rgba >> 0) & 0xFF) / 255.0F; return c; }
		/// <summary>
		/// Uses only the low 24 bits as R, G, B; alpha is always 1 and the top byte is ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Color IntRGBToColor(int rgb) { Color c; c.r = ((rgb >> 16) & 0xFF) / 255.0F; c.g = ((rgb >> 8) & 0xFF) / 255.0F; c.b = ((rgb >> 0) & 0xFF) / 255.0F; c.a = 1; return c; }

		/// <summary>
		/// Returns null for a null object; otherwise returns the existing component of type T, or
		/// adds one when none is found.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T SafeGetComponent<T>(GameObject gameObject) where T : Component { if (gameObject == null) return null; T t = gameObject.GetComponent<T>(); return t == null ? gameObject.AddComponent<T>() : t; }

		/// <summary>
		/// Depth-first pre-order walk: operate runs on a node before its children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TraverseHierarchy(Transform root, System.Action<Transform> operate, int depthLimit = -1)
		{
			if (root == null) return;
			operate(root);
			// Each level lowers the limit by one, and recursion stops when it reaches 0, so 0
			// visits only root and 1 visits root and its children. The default of -1 only moves
			// further below zero, so it means unlimited depth.
			if (depthLimit == 0) return; else --depthLimit;
			foreach (Transform child in root) TraverseHierarchy(child, operate, depthLimit);
		}

		/// <summary>
		/// Pre-order depth-first search that returns the first match. A parent is tested before its
		/// children, and earlier siblings' subtrees are searched before later siblings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Transform FindInHierarchy(Transform root, System.Predicate<Transform> match, int depthLimit = -1)
		{
			if (root == null) return null;
			if (match(root)) return root; else if (depthLimit == 0) return null; else --depthLimit;
			// Returns as soon as a child subtree reports a match, so the remaining siblings are
			// not searched.
			Transform result; foreach (Transform child in root) { if ((result = FindInHierarchy(child, match, depthLimit)) != null) return result; }
			return null;
		}

		/// <summary>
		/// Resets only local values, so the world pose still follows the parent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ResetTransform(Transform transform) { transform.localPosition = Vector3.zero; transform.localRotation = Quaternion.identity; transform.localScale = Vector3.one; }

		/// <summary>
		/// The coroutine runs on the given behaviour, so destroying it or deactivating its
		/// GameObject before the delay ends means the action never runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DelayedInvoke(MonoBehaviour behaviour, float delay, System.Action action) { behaviour.StartCoroutine(DelayedCoroutine(delay, action)); }
		/// <summary>
		/// WaitForSeconds counts scaled time, so a time scale set through
		/// SetTimeScaleAndFixedFrequency stretches the delay, and a time scale of 0 holds it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerator DelayedCoroutine(float delay, System.Action action) { yield return new WaitForSeconds(delay); action(); }
	}
}
