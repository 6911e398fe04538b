/*
 * Abstract UI Graphic for polygon shapes: it holds a texture, returned as mainTexture, and a
 * vertex count, and gives subclasses a helper that maps a degree angle onto the unit circle.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shapeの基底クラスです。
/// </summary>
[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(CanvasRenderer))]
public abstract class PolygonalUIBase : Graphic {
	#region インスペクタ参照
	/// <summary>
	/// Image機能のSpriteに該当
	/// </summary>
	[Header("--テクスチャ"), SerializeField]
	Texture m_Texture;
	/// <summary>
	/// 頂点の数
	/// </summary>
	[Header("--頂点数"), SerializeField]
	int m_VertexNum = 20;
	#endregion

	#region プロパティ
	/// <summary>
	/// 頂点の数
	/// </summary>
	public int VertexCount {
		get { return m_VertexNum; }
		// Values below 3 are raised to 3, so setting 2 stores 3; inspector edits skip this clamp.
		protected set { m_VertexNum = Mathf.Max( value, 3 ); }
	}

	public override Texture mainTexture {
		get { return m_Texture; }
	}
    #endregion

    #region protected関数
    /// <summary>
    /// 角度からその単位円上の座標を返す
    /// </summary>
    protected static Vector2 AngleToDirection( float angle ) {
        // Converts degrees to radians first, so 90 gives about (0, 1).
        return new Vector2( Mathf.Cos( angle * Mathf.Deg2Rad ), Mathf.Sin( angle * Mathf.Deg2Rad ) );
    }
	#endregion
}
