using UnityEngine;
using System.Collections;
using UnityUI = UnityEngine.UI;

/// <summary>
/// 目パチモーションクラス
/// </summary>
public class EyeWink : MonoBehaviour
{
	/// <summary>
	/// Blink gaps are drawn uniformly between these two bounds in seconds; the float overload of
	/// Random.Range includes both ends.
	/// </summary>
	private static readonly float m_WaitTimeMin = 2.0f;		// 次の更新までの開始秒数（最小）
	private static readonly float m_WaitTimeMax = 5.0f;		// 次の更新までの開始秒数（最大）
	/// <summary>
	/// Must equal the number of PatternN coroutines, because Update builds a name from Pattern1 up
	/// to Pattern{m_PatternAll}.
	/// </summary>
	private static readonly int m_PatternAll = 3;			// コルーチンパターン数
	private static readonly string FACE_FORMAT = "chara_{0}_{1}_{2}_{3}";	// ファイル名フォーマット
	private static readonly string COROUTINE_FORMAT = "Pattern";			// コルーチン名フォーマット

	[SerializeField]						// アルファ目玉①イメージ
	private UnityUI.AlphaSplitImage m_AlphaEye_1;
	[SerializeField]						// アルファ目玉②イメージ
	private UnityUI.AlphaSplitImage m_AlphaEye_2;
	/// <summary>
	/// Clock time when the next blink may start; it begins at zero, so the first blink can start on
	/// the first eligible frame.
	/// </summary>
	private float	m_Delay;				// ディレイ秒数
	private	bool	m_IsPlay;				// フラグ：目パチモーション実行
	private	bool	m_NowPlay;				// フラグ：現在モーション中
	private Coroutine m_WinkCoroutine;		// COROUTINE:メインウィンク

	private void Awake()
	{
		OpenEye();
	}

	private void OnEnable()
	{
		// Disabling the object stops its coroutines before they clear m_NowPlay, so it is reset
		// here or blinking would never resume.
		m_NowPlay = false;
	}

	private void Update()
	{
		if( m_Delay < GameClock.Seconds2 && !m_NowPlay && m_IsPlay && !StoryScenario.IsOpenMenu )
		{
			m_NowPlay = true;
			// The int overload of Random.Range excludes its upper bound, so Range(1, 4) gives 1 to
			// 3.
			string strName = COROUTINE_FORMAT + UnityEngine.Random.Range( 1, m_PatternAll + 1 );
			m_WinkCoroutine = StartCoroutine( strName );
			// The gap is counted from the blink's start: at clock 10 with a draw of 3.2, the next
			// blink waits until 13.2.
			m_Delay = (GameClock.Seconds2 + UnityEngine.Random.Range( m_WaitTimeMin, m_WaitTimeMax ));
		}
	}


	// アイの設定
	public void SetWink(
		UnityUI.AlphaSplitAtlas _atlas,
		uint _charaId,
		int _formType,
		int _faceType )
	{
		// アトラスを設定
		m_AlphaEye_1.Atlas = _atlas;
		m_AlphaEye_2.Atlas = _atlas;
		// スプライトを設定
		m_AlphaEye_1.SetSprite( string.Format( FACE_FORMAT, _charaId.ToString( "00000" ), _formType.ToString( "00" ), _faceType.ToString( "00" ), 2 ), false );
		m_AlphaEye_2.SetSprite( string.Format( FACE_FORMAT, _charaId.ToString( "00000" ), _formType.ToString( "00" ), _faceType.ToString( "00" ), 3 ), false );
	}

	/// <summary>
	/// ウィンク制御コルーチン
	/// </summary>
	/// <returns></returns>
	IEnumerator Pattern1()
	{
		SpaceEye();
		yield return new WaitForSeconds( 0.1f );
		CloseEye();
		yield return new WaitForSeconds( 0.2f ); 
		SpaceEye();
		yield return new WaitForSeconds( 0.1f );
		OpenEye();
		m_NowPlay = false;
	}
	IEnumerator Pattern2()
	{
		SpaceEye();
		// A null yield holds the half-closed image for exactly one frame.
		yield return null;
		CloseEye();
		yield return new WaitForSeconds( 0.1f );
		OpenEye();
		yield return new WaitForSeconds( 0.2f );
		CloseEye();
		yield return new WaitForSeconds( 0.1f );
		SpaceEye();
		yield return null;
		OpenEye();
		m_NowPlay = false;
	}
	IEnumerator Pattern3()
	{
		SpaceEye();
		yield return null;
		CloseEye();
		yield return new WaitForSeconds( 0.1f );
		SpaceEye();
		yield return null;
		OpenEye();
		yield return new WaitForSeconds( 0.4f );
		SpaceEye();
		yield return null;
		CloseEye();
		yield return new WaitForSeconds( 0.1f );
		SpaceEye();
		yield return null;
		OpenEye();
		m_NowPlay = false;
	}

	/// <summary>
	/// 目を開く
	/// </summary>
	private void OpenEye()
	{

		// Hiding both overlays is the open state; half-closed shows only image 1, and closed shows
		// only image 2.
		m_AlphaEye_1.gameObject.SetActive( false );
		m_AlphaEye_2.gameObject.SetActive( false );
	}

	/// <summary>
	/// 目を開く前
	/// </summary>
	private void SpaceEye()
	{

		m_AlphaEye_1.gameObject.SetActive( true );
		m_AlphaEye_2.gameObject.SetActive( false );
	}
	
	/// <summary>
	/// 目を閉じる
	/// </summary>
	private void CloseEye()
	{

		m_AlphaEye_1.gameObject.SetActive( false );
		m_AlphaEye_2.gameObject.SetActive( true );
	}

	/// <summary>
	/// モーション：開始
	/// </summary>
	public void StartWink()
	{
		m_IsPlay = true;
	}

	/// <summary>
	/// モーション：停止
	/// </summary>
	public void StopWink()
	{
		m_IsPlay = false;
		m_NowPlay = false;

		if( null != m_WinkCoroutine )
		{
			// Stopping mid-pattern skips that pattern's m_NowPlay reset, which is already done
			// above, and OpenEye then clears whatever image was showing.
			StopCoroutine( m_WinkCoroutine );
			m_WinkCoroutine = null;
		}

		OpenEye();
	}
}
