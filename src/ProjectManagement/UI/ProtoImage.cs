using System.Collections.Generic;
using UnityEngine;

namespace ProjectManagement.UI
{
	public static class ProtoImage
	{
		/// <summary>
		/// Every resource of type T, keyed by its place in load order.
		/// </summary>
		public static Dictionary<int, T> CreateDict<T>() where T : Object
		{
			Dictionary<int, T> dict = new Dictionary<int, T>();
			T[] all = Resources.LoadAll<T>("");
			for (int i = 0; i < all.Length; i++)
			{
				dict[i] = all[i];
			}
			return dict;
		}
	}
}
