using UnityEngine;
using System;
using System.Diagnostics;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// スクリーンマネージャ
/// スクリーン関するマネージャ
/// </summary>
public partial class ScreenManager : CommonBehaviour<ScreenManager>
{
	/// <summary>
	/// デフォルトのフェード時間
	/// </summary>
	public const float DEFAULT_FADE_TIME = 0.5f;

	/// <summary>
	/// スクリーン横幅
	/// </summary>
	public const int SCREEN_WIDTH   = 1334;

	/// <summary>
	/// スクリーン縦幅
	/// </summary>
	public const int SCREEN_HEIGHT  = 750;

	/// <summary>
	/// スクリーン表示フラグ
	/// </summary>
	public static bool FadeEnabled
	{
		// If Access does not run the callback, the getter returns false.
		get { var f = false; ScreenManager.Access( m => f = m.m_FadeImage.enabled ); return f; }
		set { ScreenManager.Access( m => m.m_FadeImage.enabled = value ); }
	}

	/// <summary>
	/// タップ防止の表示フラグ
	/// </summary>
	public static bool FadeActive
	{
		// This getter reads the touch guard, not the fade image. It returns false if the callback
		// does not run.
		get { var f = false; ScreenManager.Access( m => f = m.m_TouchGuard.enabled ); return f; }
		set { ScreenManager.Access( m => m.m_TouchGuard.enabled = value ); }
	}

	/// <summary>
	/// フェードアウトしているか
	/// </summary>
	public static bool IsFadeout()
	{ var f = false; ScreenManager.Access( m => f = m.m_FadeImage.color.a <= 0.0f ); return f; }

	/// <summary>
	/// 画面フェードインアウトの制御中に切り替える
	/// </summary>
	/// <param name="isDisplay"></param>
	/// <param name="color"></param>
	public static void DispFadeBoad( bool isDisplay ) { DispFadeBoad( isDisplay, Color.black ); }
	/// <summary>
	/// FadeState is assigned before Access, so it changes even when Access does not run the
	/// callback.
	/// </summary>
	public static void DispFadeBoad( bool isDisplay, Color color )
	{ FadeState = isDisplay ? FadeState2.FinishFadeOut : FadeState2.None; CommonBehaviour< ScreenManager >.Access( m => { m.m_FadeImage.enabled = isDisplay; m.m_FadeImage.color = color; } ); }

	/// <summary>
	/// 画面フェードイン
	/// </summary>
	/// <param name="action"></param>
	public static YieldInstruction FadeIn( Action action = null )
	{ return ScreenManager.FadeIn( ScreenManager.DEFAULT_FADE_TIME, Color.black, action ); }

	/// <summary>
	/// 画面フェードイン
	/// </summary>
	/// <param name="interval"></param>
	/// <param name="color"></param>
	public static YieldInstruction FadeIn( float interval, Color color, Action action = null )
	{ YieldInstruction ie = null; ScreenManager.Access( m => { m.m_FadeImage.color = new Color( color.r, color.g, color.b, m.m_FadeImage.color.a ); ie = m.StartCoroutine( m.FadeRoutine( true, interval, action ) ); } ); return ie; }

	[DebuggerHidden]
	private IEnumerator FadeRoutine( bool isFadeIn, float interval, Action action )
	{
		// フェードが初期状態かどうか
		bool isInitialFrame = true;

		// フェードインタイミング
		float accumIn = m_FadeImage.color.a * interval;
		float subIn   = GameManager.FRAME;

		// フェードアウトタイミング
		float accumOut = ( 1.0f - m_FadeImage.color.a ) * interval;
		float subOut   = -GameManager.FRAME;

		do
		{
			// This runs every frame and re-enables the image in its own colour. It also sets
			// FadeState to FinishFadeOut. The alpha written just below then replaces the alpha.
			DispFadeBoad( true, m_FadeImage.color );
			Color fade = m_FadeImage.color;
			// Alpha follows the accumulator as a fraction of interval. With interval 0.5 and
			// accumIn 0.2 this gives 0.4, and Clamp01 keeps an overshoot at 1. accumOut is the time
			// a fade-out has left, so it starts at the overlay's own alpha and darkens to opaque. A
			// zero interval is the fade's end at once (opaque), not 0/0, whose NaN alpha would stall
			// the next fade.
			fade.a = interval > 0 ? Mathf.Clamp01( Mathf.Lerp( 0, 1, ( isFadeIn ? accumIn : interval - accumOut ) / interval ) ) : 1f;
			m_FadeImage.color = fade;
			// Each step waits GameManager.FRAME seconds and moves the accumulator by the same
			// amount. The fade therefore takes about interval divided by FRAME steps.
			yield return new WaitForSeconds( GameManager.FRAME );
			if ( isInitialFrame ) isInitialFrame = false;
			if ( isFadeIn )
			{
				accumIn += subIn;
				// Fade in raises alpha toward 1. The loop stops once the accumulator reaches
				// interval, so the last drawn alpha is one step below 1.
				if ( accumIn >= interval ) break;
			}
			else
			{
				accumOut += subOut;
				// Fade out stops only after the accumulator drops below 0. A step that lands
				// exactly on 0 still draws one frame at alpha 1.
				if ( accumOut < 0 ) break;
			}
		} while ( true );

		if ( isInitialFrame && isFadeIn )
		{
			DispFadeBoad( false );
		}

		// The callback runs while the overlay is still enabled, so anything it changes happens
		// behind the last drawn frame.
		if ( action != null )
		{
			action();
		}

		// The overlay is disabled after both fade in and fade out; a finished fade out still
		// reports FinishFadeOut, as the callers that test FadeState expect.
		DispFadeBoad( false );
		if ( !isFadeIn ) FadeState = FadeState2.FinishFadeOut;

		yield break;
	}

	/// <summary>
	/// This does nothing until a TutorialManager shared instance is set.
	/// </summary>
	public void OnTouchTutorialTouchGurad()	{ if ( !TutorialManager.SharedInstanceSet ) return; TutorialManager.Instance.OnTouchTouchGuard();	}

	/// <summary>
	/// 画面フェードアウト
	/// </summary>
	public static YieldInstruction FadeOut( Action action = null )
	{ return ScreenManager.FadeOut( ScreenManager.DEFAULT_FADE_TIME, Color.black, action ); }

	/// <summary>
	/// 画面フェードアウト
	/// </summary>
	public static YieldInstruction FadeOut( float interval, Color color, Action action = null )
	{ YieldInstruction ie = null; ScreenManager.Access( m => { m.m_FadeImage.color = new Color( color.r, color.g, color.b, m.m_FadeImage.color.a ); ie = m.StartCoroutine( m.FadeRoutine( false, interval, action ) ); } ); return ie; }

	/// <summary>
	/// フェードしているか
	/// </summary>
	public static bool IsFade() { return CommonBehaviour< ScreenManager >.IsHaveInstance(); }

	/// <summary>
	/// 背景スクロールの有効状態を設定する
	/// </summary>
	public static void ScrollEnable( bool enable )
	{ ScreenManager.Access( m => m.m_BGScroll.enabled = enable ); }

	/// <summary>
	/// ロードのカウントを加算する
	/// </summary>
	public static void LoadingAddCount()
	{ ScreenManager.LoadingInstance.AddCount(); }

	public static void ResetLoading()
	{ ScreenManager.LoadingInstance.SubCount(); }

	public static void ResetLoadingState()
	{ ScreenManager.LoadingInstance.AddCount(); }

	/// <summary>
	/// ロードの演出有効状態
	/// </summary>
	public static bool IsIsEnableLoading()
	{ return UnitySceneManager.CheckSceneNo( SceneName.Story ) == false; }

	/// <summary>
	/// ロード演出を取得する
	/// </summary>
	public static Loading LoadingInstance
	{
		// The result stays null if Access does not run the callback.
		get { Loading l = null; ScreenManager.Access( m => l = m.m_Loading );  return l; }
	}

	/// <summary>
	/// フェードの状態
	/// </summary>
	public static FadeState2 FadeState{ get; private set; }

	/// <summary>
	/// シーン
	/// </summary>
	public static bool IsMainMenuScene() { return UnitySceneManager.CheckSceneNo( SceneName.MainMenu ) == true; }
	public static bool IsTitleScene() { return UnitySceneManager.IsSceneNoDifferent( SceneName.Title ) == false; }
	public static bool IsBootScene() { return UnitySceneManager.CheckSceneNo( SceneName.Boot ) == true; }
	public static bool IsNotMainMenu() { return UnitySceneManager.IsOtherSceneNo( SceneName.MainMenu ) == true; }
	public static bool IsNotBootScene() { return UnitySceneManager.IsCurrentSceneType( SceneName.Boot ) == false; }
	public static bool IsNotTestMainMenu() { return UnitySceneManager.IsOtherSceneNo( SceneName.TestIphone5MainMenu ) == true; }

	[SerializeField] private UnityEngine.UI.Image	m_FadeImage = null;										// フェードで使うタップ防止のイメージ
	[SerializeField] private UnityEngine.UI.Image	m_TouchGuard = null;									// タップ防止のイメージ
	[SerializeField] private UnityEngine.UI.Image	m_TutorialTapGuard = null;								// チュートリアル用のイメージ
	[SerializeField] private UIUVTilingScroll		m_BGScroll = null;										// 背景のスクロール
	[SerializeField] private Loading				m_Loading = null;										// ロード演出
	private RectTransform							screenRect;
}
