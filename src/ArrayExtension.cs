/*
 * Writes arrays to a BinaryWriter and reads them back from a BinaryReader. Each array is stored as
 * its length, or -1 for null, followed by its elements. Import reads that same layout. The generic
 * pair gives each element a presence flag and its runtime type's full name, so Import can build
 * the concrete type before that element reads its own data.
 */
using System;
using System.IO;

public static class ArrayExtension
{
	public static void Export(this int[] array, BinaryWriter w)
	{
		if (array == null)
		{
			w.Write(-1);
			return;
		}
		w.Write(array.Length);
		for (int i = 0; i < array.Length; i++)
		{
			w.Write(array[i]);
		}
	}

	public static int[] Import(this int[] array, BinaryReader r)
	{
		int length = r.ReadInt32();
		if (length < 0)
		{
			return null;
		}
		// An array of matching length is filled in place and returned, so the caller's reference
		// stays the same.
		if (array == null || array.Length != length)
		{
			array = new int[length];
		}
		for (int i = 0; i < length; i++)
		{
			array[i] = r.ReadInt32();
		}
		return array;
	}

	public static void Export<T>(this T[] array, BinaryWriter w)
	{
		if (array == null)
		{
			w.Write(-1);
			return;
		}
		w.Write(array.Length);
		for (int i = 0; i < array.Length; i++)
		{
			object element = array[i];
			if (element == null)
			{
				w.Write(false);
				continue;
			}
			w.Write(true);
			w.Write(element.GetType().FullName);
			if (element is IPoolElement poolElement)
			{
				poolElement.Export(w);
			}
			else if (element is IVersionedPoolElement versionedElement)
			{
				versionedElement.Export(w);
			}
			else if (element is StatPlan statPlan)
			{
				statPlan.Export(w);
			}
		}
	}

	public static T[] Import<T>(this T[] array, BinaryReader r)
	{
		int length = r.ReadInt32();
		if (length < 0)
		{
			return null;
		}
		if (array == null || array.Length != length)
		{
			array = new T[length];
		}
		for (int i = 0; i < length; i++)
		{
			if (!r.ReadBoolean())
			{
				array[i] = default(T);
				continue;
			}
			// If the name is not found in T's assembly, T itself is created.
			Type type = typeof(T).Assembly.GetType(r.ReadString()) ?? typeof(T);
			object element = Activator.CreateInstance(type);
			if (element is IPoolElement poolElement)
			{
				poolElement.Import(r);
			}
			else if (element is IVersionedPoolElement versionedElement)
			{
				versionedElement.Import(r);
			}
			else if (element is StatPlan statPlan)
			{
				statPlan.Import(r);
			}
			array[i] = (T)element;
		}
		return array;
	}
}
