using UnityEngine;

/// <summary>
/// Debug overlay shape: the outline of the quad Point0, Point1, Point2, Point3, in pixel
/// coordinates.
/// </summary>
internal class DebugRectOutline : PatternRendererBase
{
	public Vector3 Point0 { get; set; }

	public Vector3 Point1 { get; set; }

	public Vector3 Point2 { get; set; }

	public Vector3 Point3 { get; set; }

	public override void ApplyTint(Material material)
	{
		// GL.LINES pairs vertices: one pair per edge, the last edge closing back at Point0.
		GL.Begin(GL.LINES);
		GL.Color(TintColor);
		GL.Vertex(Point0);
		GL.Vertex(Point1);
		GL.Vertex(Point1);
		GL.Vertex(Point2);
		GL.Vertex(Point2);
		GL.Vertex(Point3);
		GL.Vertex(Point3);
		GL.Vertex(Point0);
		GL.End();
	}
}
