using UnityEngine;

/// <summary>
/// Small helpers of the card screens.
/// </summary>
public static class Util
{
	/// <summary>Instantiates prefab as a child of parent, keeping the prefab's local layout.</summary>
	public static GameObject CreatePrefab(GameObject prefab, Transform parent)
	{
		GameObject obj = Object.Instantiate(prefab);
		obj.transform.SetParent(parent, false);
		return obj;
	}

	public static GameObject CreatePrefab(GameObject prefab, GameObject parent)
	{
		return CreatePrefab(prefab, parent.transform);
	}
}
