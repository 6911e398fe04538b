/*
 * Plays a sound effect while a ScrollRect's content is being scrolled, limited by both distance
 * moved and time. Start records the content's local position, subscribes OnScrollMove to the
 * ScrollRect's value-changed event and squares the distance threshold. Each scroll event measures
 * the squared distance since the previous event and, if the cooldown flag is set, starts a
 * coroutine that clears the flag, plays the sound, waits the interval and sets the flag again.
 * Reset makes the next scroll event skip the check.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/**
 * @brief ScrollRect に直接つける前提だが，どこにつけても動く
 */
public class UtilScrollRectSe : MonoBehaviour
{
	//------------------------------
	// 変数
	//------------------------------
	/// ScrollRect コンポーネント
	[Header("--Scroll Rect")]
	[SerializeField] private ScrollRect m_ScrollRect = null;
	/// SE 番号
	[Header("--SE")]
	[SerializeField] uint m_uiSe = 7;
	/// 再生する位置
	[Header("--距離")]
	[SerializeField] float m_fDistance = 5.0f;
	/// 再生するインターバル
	[Header("--間隔(s)")]
	[SerializeField] float m_fWaitSec = 0.2f;
	/// 再生や停止を行うコルーチン
	private Coroutine coroutineSe = null;
	/// スクロール位置記憶用
	private Vector2 prevContentPos = Vector2.zero;
	/// ScrollRect の Content の RectTransform
	private RectTransform rectTransform = null;

	/// 再生するかどうか
	private bool isPlay = true;
	/// 次のスクロールをスキップするかどうか
	private bool isFirst = false;
	/// 有効か
	public  bool SeAllowed
	{
		// When this is false, OnScrollMove returns before storing the position, so after
		// re-enabling, the first comparison measures from where the content was before disabling.
		get { return this.isPlay; }
		set { this.isPlay = value; }
	}

	/// 再生可能か（再生中は false）
	public bool SeActive { get; set; }
	
	// ~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~
	//	初期化
	// ~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~
	// - - - - - - - - - - - - - - - - - - - - - - - - - -
	/**
	 * @brief 初期化
	 */
	// - - - - - - - - - - - - - - - - - - - - - - - - - -
	private void Start()
	{
		// Needs a ScrollRect either assigned in the inspector or on the same GameObject, because
		// its content is read right below.
		if ( null == m_ScrollRect )
		{
			m_ScrollRect = this.GetComponent<ScrollRect>();
		}

		// ScrollRectのコンテンツのRectTransformを取る
		rectTransform   = m_ScrollRect.content.GetComponent<RectTransform>();
		// 現在位置を取っておく
		this.prevContentPos = new Vector2( rectTransform.localPosition.x, rectTransform.localPosition.y );
		
		// イベントを登録
		m_ScrollRect.onValueChanged.AddListener( OnScrollMove );
		
		// 距離のみ2乗しておく
		m_fDistance *= m_fDistance;

		// 再生可能
		this.SeActive = true;
		
		// スキップしない
		this.isFirst = false;
	}

	// ~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~
	//	スクロール処理
	// ~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~
	// - - - - - - - - - - - - - - - - - - - - - - - - - -
	/**
	 * @brief スクロール時
	 */
	// - - - - - - - - - - - - - - - - - - - - - - - - - -
	private void OnScrollMove( Vector2 _vec )
	{
		if ( !this.SeAllowed )
		{
			return;
		}
		// Set by Reset; the skipped event still stores the current position below, so the next
		// event measures from here.
		if ( this.isFirst )
		{// 最初のスクロールはスルー
			// Example of the check in the else branch: a threshold of 5 becomes 25 in Start, and a
			// move of (3, 4) gives 9 + 16 = 25, which plays the sound.
			this.isFirst = false;
		}
		else
		{
			// 現在位置と最後に記録した場所の距離を求める
			float dis = Mathf.Pow( this.prevContentPos.x - rectTransform.localPosition.x , 2 )
					  + Mathf.Pow( this.prevContentPos.y - rectTransform.localPosition.y , 2 );

			// 指定値を超えたら SE を鳴らす
			if ( dis >= m_fDistance && this.SeActive )
			{
				// コルーチンで再生処理
				this.coroutineSe = StartCoroutine( this.PlaySeCoroutine() );
			}
		}

		// 現在位置を記憶
		this.prevContentPos.Set( rectTransform.localPosition.x, rectTransform.localPosition.y );
	}

	// ~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~
	//	SE 再生コルーチン
	// ~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~
	// - - - - - - - - - - - - - - - - - - - - - - - - - -
	/**
	 * @brief SE 再生コルーチン
	 */
	// - - - - - - - - - - - - - - - - - - - - - - - - - -
	private IEnumerator PlaySeCoroutine()
	{
		// 再生不可能に設定
		this.SeActive = false;
		// SE再生
		SoundManager.PlaySE( this.m_uiSe , false );// ループなし

		// 指定時間待つ
		yield return new WaitForSeconds( this.m_fWaitSec );

		// 再生可能に設定
		this.SeActive = true;
	}

	// ~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~
	//	破棄
	// ~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~.~
	private void OnDestroy()
	{
		// Holds only the most recently started coroutine and stays null if the sound never played.
		if ( null == this.coroutineSe )
		{
			return;
		}

		StopCoroutine( this.coroutineSe );
	}

	/**
	 * @brief リセットします
	 */
	public void Reset()
	{
		// 次のスクロールはスキップ
		this.isFirst = true;
	}
}
