using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small helpers: empty checks on collections and strings, and setting a transform's position,
/// scale or a graphic's alpha in one call.
/// </summary>
public static class CollectionUtil
{
	/// <summary>True when the sequence is null or has no element.</summary>
	public static bool IsNullOrEmpty<T>(IEnumerable<T> items)
	{
		if (items == null)
		{
			return true;
		}
		ICollection<T> collection = items as ICollection<T>;
		if (collection != null)
		{
			return collection.Count == 0;
		}
		using (IEnumerator<T> e = items.GetEnumerator())
		{
			return !e.MoveNext();
		}
	}

	public static void SetLocalPosition(Transform target, Vector3 position)
	{
		target.localPosition = position;
	}

	/// <summary>Sets the local position; z carries the depth that GetLocalDepth reads back.</summary>
	public static void SetLocalPosition(Transform target, float x, float y, float z)
	{
		target.localPosition = new Vector3(x, y, z);
	}

	/// <summary>The local depth (z) of the transform.</summary>
	public static float GetLocalDepth(Transform target)
	{
		return target.localPosition.z;
	}

	public static void SetLocalScale(Transform target, Vector3 scale)
	{
		target.localScale = scale;
	}

	public static void SetLocalScale(Transform target, float x, float y, float z)
	{
		target.localScale = new Vector3(x, y, z);
	}

	/// <summary>
	/// Points a sort-order arrow up (sign 1) or down (sign -1) by flipping it vertically.
	/// </summary>
	public static void SetIconRotation(Transform icon, float sign)
	{
		Vector3 scale = icon.localScale;
		icon.localScale = new Vector3(scale.x, sign < 0f ? -Mathf.Abs(scale.y) : Mathf.Abs(scale.y), scale.z);
	}

	/// <summary>Positive while the arrow points up, negative when flipped.</summary>
	public static float GetIconRotation(Transform icon)
	{
		return icon.localScale.y;
	}

	public static void SetAlpha(Graphic graphic, float alpha)
	{
		Color color = graphic.color;
		color.a = alpha;
		graphic.color = color;
	}
}
