/*
 * Draws a circle outline as twelve straight GL line segments around Origin in the XY plane, using
 * the tint color.
 */
using UnityEngine;

internal class CircleRenderer : PatternRendererBase
{
	public float Radius { get; set; }

	public Vector3 Origin { get; set; }

	public override void ApplyTint(Material material)
	{
		// GL.LINES pairs vertices, so each segment emits both its endpoints.
		GL.Begin(GL.LINES);
		GL.Color(this.TintColor);
		float angle = 0f;
		float step = 30f;
		// Twelve 30-degree steps sum to 360, so the last end vertex returns to angle 0 and closes
		// the outline.
		for (int segment = 0; segment < 12; segment++)
		{
			Vector3 start = this.Origin;
			start.x += Mathf.Cos(AngleMath.DegreesToRadians(angle)) * this.Radius;
			start.y += Mathf.Sin(AngleMath.DegreesToRadians(angle)) * this.Radius;
			GL.Vertex(start);
			Vector3 end = this.Origin;
			angle += step;
			end.x += Mathf.Cos(AngleMath.DegreesToRadians(angle)) * this.Radius;
			end.y += Mathf.Sin(AngleMath.DegreesToRadians(angle)) * this.Radius;
			GL.Vertex(end);
		}
		GL.End();
	}
}
