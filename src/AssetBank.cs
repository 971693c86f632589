using System.Collections.Generic;
using UnityEngine;

public static class AssetBank
{
	public static Dictionary<string, Object> cachedAssets = new Dictionary<string, Object>();

	public static T GetInEditorAssetCommon<T>(string assetRef, bool cache = true) where T : Object
	{
		// A ref that names nothing is missing art too: Resources answers a blank placeholder of the type.
		assetRef = assetRef ?? "";
		Object cached;
		if (AssetBank.cachedAssets.TryGetValue(assetRef, out cached) && cached is T)
		{
			return (T)cached;
		}
		T asset = Resources.Load<T>(assetRef);
		if (cache && asset != null)
		{
			AssetBank.cachedAssets[assetRef] = asset;
		}
		return asset;
	}
}
