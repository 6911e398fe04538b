/*
 * Draws a filled twelve-sided polygon in TintColor around Offset in the XY plane, as a fan of
 * immediate-mode GL triangles.
 */
using UnityEngine;

internal class SpiralPatternRenderer : PatternRendererBase
{
	public Vector3 Offset { get; set; }

	public float Radius { get; set; }

	public override void ApplyTint(Material material)
	{
		GL.Begin(GL.TRIANGLES);
		GL.Color(TintColor);
		float num = 0f;
		// Twelve 30-degree steps make exactly 360, so the last edge closes on the first point.
		float num2 = 30f;
		for (int i = 0; i < 12; i++)
		{
			Vector3 v = Offset;
			v.x += Mathf.Cos(AngleMath.DegreesToRadians(num)) * Radius;
			v.y += Mathf.Sin(AngleMath.DegreesToRadians(num)) * Radius;
			Vector3 to = Offset;
			num += num2;
			to.x += Mathf.Cos(AngleMath.DegreesToRadians(num)) * Radius;
			to.y += Mathf.Sin(AngleMath.DegreesToRadians(num)) * Radius;
			// Every triangle is sent as center, later point, earlier point, which fixes one
			// winding order.
			GL.Vertex(Offset);
			GL.Vertex(to);
			GL.Vertex(v);
		}
		GL.End();
	}
}
