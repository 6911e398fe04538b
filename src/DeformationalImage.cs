/*
 * A uGUI Graphic builds its own mesh from the m_Vertices positions. The last point is the hub and
 * the others form a triangle fan around it, with UVs placed on a circle around the texture centre.
 * SetVertices sets a one-shot flag, so the next Update calls SetAllDirty and OnPopulateMesh
 * rebuilds the mesh, while IsSetUpdate(true) redraws every frame. Create, getClone and imageSetReq
 * manage one child Image laid over this graphic.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ドラッグに追従するように変形するImage
/// </summary>
[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(CanvasRenderer))]
public class DeformationalImage : Graphic
{
    [Header( "--テクスチャ" )]
    [SerializeField]
    private Texture m_Texture;
    [Header( "--頂点座標" )]
    [SerializeField]
    private Vector2[] m_Vertices = new Vector2[ 3 ];

    /// <summary>
    /// One-shot request set by SetVertices, which Update clears after marking the graphic dirty.
    /// </summary>
    bool IsSetUpdateFlag;
    /// <summary>
    /// While true, Update marks the graphic dirty every frame. It is set through IsSetUpdate.
    /// </summary>
    bool IsSetFlag;

    /// <summary>
    /// このコンポーネントのメッシュを作成
    /// </summary>
    /// <param name="vh"></param>
    protected override void OnPopulateMesh( VertexHelper vh )
    {
        //------三角形-------
            int[] vertices = new int[(SegmentCount + 1) * 3];
            Vector2[] uv0s = new Vector2[m_Vertices.Length];
            // With 3 vertices, this writes the index triples (0,2,1) and (1,2,0), a fan around the
            // last point.
            CreatedTriangle(vertices, uv0s);

            List<UIVertex> list = new List<UIVertex>();
            for(int i =0;i < m_Vertices.Length; i++ )
            {
                UIVertex item = new UIVertex();
                item.position = m_Vertices[ i ];
                item.color = color;
                item.uv0 = uv0s[ i ];
                list.Add( item );
            }

            // Clearing first stops the new triangles being added to the previous mesh.
            vh.Clear();
            vh.AddUIVertexStream( list, vertices.ToList() );
    }

    /// <summary>
    /// 三角ポリゴンを作成
    /// </summary>
    /// <param name="_triangles"></param>
    void CreatedTriangle( int[] _triangles , Vector2[] _uv0s)  
    {
        // The last vertex is the fan's centre and gets UV (0.5, 0.5).
        int vertexNum = m_Vertices.Length - 1;

        Vector2 defaultUV = ( Vector2.one / 2 );
        _uv0s[vertexNum] = defaultUV;

        // The step uses SegmentCount (vertex count + 2). With 3 vertices it is 72 degrees, so
        // vertex 0 gets UV (1, 0.5) and vertex 1 gets about (0.65, 0.98).
        float angle = 360f / SegmentCount;
        for( int i = 0; i < vertexNum; i++ )
        {
            float iAngle = i * angle;
            int one = i*3;
            _triangles[one + 0] = (i % m_Vertices.Length);
            _triangles[one+1] = (vertexNum % m_Vertices.Length);
            // Wraps to 0 so the last outer vertex closes the fan.
            _triangles[one+2] = ((i+1) % vertexNum);
            _uv0s[i] = defaultUV + CirclePoint( iAngle ) * 0.5f;
        }
    }


    void Update()
    {
        if(IsSetUpdateFlag)
        {
            IsSetUpdateFlag = false;
            SetAllDirty();
        }
        if(IsSetFlag)
        {
            SetAllDirty();
        }
    }


    private GameObject m_Clone;

    /// <summary>
    /// マップの上に画像(報酬など)を重ねる子を作り、sprite を出す. show が false なら作るだけで隠す.
    /// </summary>
    public void Create( Sprite sprite, bool show = true )
    {
        if ( m_Clone == null )
        {
            m_Clone = new GameObject( "Clone" );
            m_Clone.transform.SetParent( transform, false );
            m_Clone.AddComponent<Image>();
        }
        // imageSetReq always activates the child, so SetActive(show) must come after it for show =
        // false to hide it.
        imageSetReq( sprite );
        m_Clone.SetActive( show );
    }

    /// <summary>Create で作った子(まだなければ null).</summary>
    public GameObject getClone()
    {
        return m_Clone;
    }

    /// <summary>重ねている画像を sprite に替えて出す.</summary>
    public void imageSetReq( Sprite sprite )
    {
        // Create must have run first, because m_Clone is only made there.
        m_Clone.GetComponent<Image>().sprite = sprite;
        m_Clone.SetActive( true );
    }

    public void IsSetUpdate( bool States )
    {
        IsSetFlag = States;
    }


    /// <summary>
    ///  追従対象の数値で更新する
    /// </summary>
    /// <param name="vertices"></param>
    public void SetVertices(List<Vector2> vertices)
    {
        // Copies only the first m_Vertices.Length entries, so the list needs at least that many.
        // The mesh is rebuilt on the next Update.
        for( int i = 0; i < m_Vertices.Length; i++)
        {
            m_Vertices[i].x = vertices[i].x;
            m_Vertices[i].y = vertices[i].y;
            IsSetUpdateFlag = true;
        }
    }
    public void SetVerticesNoUpdate( List<Vector2> vertices )
    {
        // Leaves the update flag alone, so the new positions show only when something else marks
        // the graphic dirty.
        for( int i = 0; i < m_Vertices.Length; i++ )
        {
            m_Vertices[i].x = vertices[i].x;
            m_Vertices[i].y = vertices[i].y;
        }
    }

    #region ベクトル簡略化
    protected static Vector2 CirclePoint( float _angle )
    {
        return new Vector2( Mathf.Cos( _angle * Mathf.Deg2Rad ), Mathf.Sin( _angle * Mathf.Deg2Rad ) );
    }
    #endregion


    public int SegmentCount
    {
        get
        {
            return m_Vertices.Length +2;
        }
    }


    #region Overrides

    public override Texture mainTexture
    {
        get
        {
            return m_Texture;
        }
    }
    #endregion
}
