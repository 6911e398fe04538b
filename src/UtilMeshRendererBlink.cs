/*
 * Fades the alpha of a MeshRenderer's material colour back and forth between two bounds. Start
 * picks the colour property and caches its colour, and LateUpdate then writes a triangle-wave
 * alpha into it every frame.
 */
using UnityEngine;

/// <summary>
/// メッシュのαを増減させます
/// </summary>
public class UtilMeshRendererBlink : MonoBehaviour
{
	[ SerializeField ]
	private float m_Time;	// 変動時間
	
	[ SerializeField ]
	private float m_MaxAlpha = 1.0f;	// αが最大のとき

	[ SerializeField ]
	private float m_MinAlpha;	// αが最小のとき
	
	private MeshRenderer m_Mesh;
	private Color m_Color;
	private float m_A = 0;
	private float m_Timer = 0;	// 内部タイマー
	private float m_Value = 0;	// 三角波の現在値
	private string m_PropName;
	
	/// <summary>
	///	更新します。
	/// </summary>
	private void LateUpdate()
	{
		m_Timer += GameClock.DeltaTime;

		// PingPong bounces the timer between 0 and m_Time and is then normalised; for example,
		// m_Time 2 and timer 3 give 1, then 0.5.
		m_Value = Mathf.PingPong( m_Timer, m_Time );
		
		m_Value = m_Value / m_Time;
		
		m_A = Mathf.Lerp( m_MinAlpha, m_MaxAlpha, m_Value );
		
		m_Color.a = m_A;
		
		m_Mesh.material.SetColor( m_PropName, m_Color );
		
		// Wraps the timer so it stays bounded.
		if ( m_Timer >= 1000.0f )
		{
			m_Timer -= 1000.0f;
		}
	}
	
	private void Start()
	{
		m_Mesh = GetComponent< MeshRenderer >();
		
		// _TintColor is checked first, so it wins when the material has both properties.
		if ( m_Mesh.material.HasProperty( "_TintColor" ) == true )
		{
			m_Color = m_Mesh.material.GetColor( "_TintColor" );
			
			m_PropName = "_TintColor";
		}
		else if ( m_Mesh.material.HasProperty( "_Color" ) == true )
		{
			m_Color = m_Mesh.material.GetColor( "_Color" );
			
			m_PropName = "_Color";
		}
		
		m_A = 0.0f;
		
		m_Color.a = m_A;
	}
}
