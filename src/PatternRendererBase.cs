/*
 * Abstract base that stores a tint color and leaves each subclass to apply it to a Unity Material.
 */
using UnityEngine;

internal abstract class PatternRendererBase
{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private Color tintColor;

	public Color TintColor
	{
		get
		{
			return this.tintColor;
		}

		set
		{
			this.tintColor = value;
		}
	}

	/// <summary>
	/// Subclasses decide how TintColor reaches the material, because the base only stores the
	/// color.
	/// </summary>
	public abstract void ApplyTint(Material material);
}
