using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns a card's personal values (one per category, 0 to 100) into the corner points of the
/// personal map, a regular polygon with the first category at the top, going clockwise.
/// </summary>
public static class PersonalMapConverter
{
	/// <summary>Radius of the map on the skinship screens.</summary>
	public const float SKINSHIP_PERSONAL_MAP_RADIUS = 355f;

	/// <summary>Share of the radius that a value of 0 still gets, so the shape never collapses.</summary>
	public const float SKINSHIP_PERSONAL_MAP_POINT_ADJUST = 0.05f;

	/// <summary>Highest value of one category.</summary>
	public const int PERSONAL_CATEGORY_MAX_VALUE = 100;

	/// <summary>Number of categories, and so of corners.</summary>
	public const int CATEGORY_COUNT = 5;

	/// <summary>Clamps every value of the list, in place, to 0..PERSONAL_CATEGORY_MAX_VALUE.</summary>
	public static void MapAdjustmenValue(List<int> values)
	{
		for (int i = 0; i < values.Count; i++)
		{
			values[i] = Mathf.Clamp(values[i], 0, PERSONAL_CATEGORY_MAX_VALUE);
		}
	}

	/// <summary>
	/// Corner of category index for value: at adjust of the radius for 0, at the full radius for
	/// the maximum.
	/// </summary>
	public static Vector2 ConvertCoordinate(int value, int index, float radius, float adjust)
	{
		float rate = Mathf.Clamp01((float)value / PERSONAL_CATEGORY_MAX_VALUE);
		float length = radius * (adjust + (1f - adjust) * rate);
		float angle = (90f - 360f / CATEGORY_COUNT * index) * Mathf.Deg2Rad;
		return new Vector2(Mathf.Cos(angle) * length, Mathf.Sin(angle) * length);
	}

	public static List<Vector2> ConvertCoordinateList(List<int> values, float radius)
	{
		List<Vector2> points = new List<Vector2>(values.Count);
		for (int i = 0; i < values.Count; i++)
		{
			points.Add(ConvertCoordinate(values[i], i, radius, 0f));
		}
		return points;
	}
}
