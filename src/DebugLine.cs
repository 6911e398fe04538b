using UnityEngine;

/// <summary>
/// Debug overlay shape: one line from Point0 to Point1, in pixel coordinates.
/// </summary>
internal class DebugLine : PatternRendererBase
{
	public Vector3 Point0 { get; set; }

	public Vector3 Point1 { get; set; }

	public override void ApplyTint(Material material)
	{
		GL.Begin(GL.LINES);
		GL.Color(TintColor);
		GL.Vertex(Point0);
		GL.Vertex(Point1);
		GL.End();
	}
}
