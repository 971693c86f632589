using System.Collections.Generic;
using UnityEngine;

namespace ProjectManagement.UI
{
	public static class ProtoImage
	{
		/// <summary>
		/// Every resource of type T in the dashboard folder, keyed by its place in load order.
		/// </summary>
		public static Dictionary<int, T> CreateDict<T>() where T : Object
		{
			Dictionary<int, T> dict = new Dictionary<int, T>();
			T[] all = Resources.LoadAll<T>(OFAbstractions.kDashboardPrefabFolder);
			for (int i = 0; i < all.Length; i++)
			{
				dict[i] = all[i];
			}
			return dict;
		}
	}
}
