using UnityEngine;

/// <summary>
/// A debug shape queued on DebugManager (lines, circles, rectangles), drawn in pixel space with the
/// given material.
/// </summary>
public interface IDebugDrawable
{
	void Draw(Material material);
}
