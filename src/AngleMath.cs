using UnityEngine;

/// <summary>
/// Small conversions shared by the renderers, the joystick and the option screens: degrees to
/// radians, the angle and distance between two points, and option flags stored as numbers.
/// </summary>
public static class AngleMath
{
	/// <summary>
	/// Degrees to radians, for Mathf.Cos and Mathf.Sin.
	/// </summary>
	public static float DegreesToRadians(float degrees)
	{
		return degrees * Mathf.Deg2Rad;
	}

	/// <summary>
	/// Distance from one point to another.
	/// </summary>
	public static float GetDistance(Vector2 from, Vector2 to)
	{
		return Vector2.Distance(from, to);
	}

	/// <summary>
	/// Angle in degrees of the line from one point to another: 0 is right, 90 up, -90 down,
	/// 180 or -180 left.
	/// </summary>
	public static float GetAngle(Vector2 from, Vector2 to)
	{
		return Mathf.Atan2(to.y - from.y, to.x - from.x) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// An on/off flag as a slider value: 1 for on, 0 for off.
	/// </summary>
	public static float ToSliderValue(bool isOn)
	{
		return isOn ? 1f : 0f;
	}

	/// <summary>
	/// An option flag stored as a number: any value but 0 is on.
	/// </summary>
	public static bool ToBool(uint value)
	{
		return value != 0;
	}

	public static bool ParseBool(uint value)
	{
		return ToBool(value);
	}
}
