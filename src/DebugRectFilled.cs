using UnityEngine;

/// <summary>
/// Debug overlay shape: the filled quad Point0, Point1, Point2, Point3, in pixel coordinates.
/// </summary>
internal class DebugRectFilled : PatternRendererBase
{
	public Vector3 Point0 { get; set; }

	public Vector3 Point1 { get; set; }

	public Vector3 Point2 { get; set; }

	public Vector3 Point3 { get; set; }

	public override void ApplyTint(Material material)
	{
		// Two triangles: Point0-Point1-Point2 and Point0-Point2-Point3.
		GL.Begin(GL.TRIANGLES);
		GL.Color(TintColor);
		GL.Vertex(Point0);
		GL.Vertex(Point1);
		GL.Vertex(Point2);
		GL.Vertex(Point0);
		GL.Vertex(Point2);
		GL.Vertex(Point3);
		GL.End();
	}
}
