using UnityEngine;

/// <summary>
/// Colour helpers. FromRgb reads a 0xRRGGBB value as an opaque colour, so 0x8744A0 gives
/// red 0x87, green 0x44, blue 0xA0.
/// </summary>
public static class ColorUtil
{
	public static Color FromRgb(uint rgb)
	{
		return new Color(((rgb >> 16) & 0xFFu) / 255f, ((rgb >> 8) & 0xFFu) / 255f, (rgb & 0xFFu) / 255f, 1f);
	}
}
