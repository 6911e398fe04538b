/*
 * Base class for popup windows that open and close by tweening the root's vertical scale, driven
 * by coroutines. Open registers a back-key handler, then OpenAnimation shows the popup, and
 * OpenEnd unlocks the back key at the end. Close, NotDestroyClose and OnForcedClose remove that
 * handler and run CloseAnimation, which hides the popup, raises Closing, and then destroys the
 * popup or keeps it for reuse. During both tweens ScreenManager.FadeEnabled and IsInteractive are
 * set, which makes OnButtonClick drop button presses.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ポップアップの基底クラス
/// 実装済みメソッド
/// プロパティ設定
/// ポップアップ開閉
/// ウィンドウサイズ設定
/// 戻るキー関連
/// 実装推奨メソッド
/// ポップアップ情報設定
/// 各アニメーション初期化処理
/// 各ボタン処理
/// 各アニメーション処理
/// 戻るキー処理
/// アニメーション処理終了後処理
/// </summary>
public abstract partial class PopupBase : MonoBehaviour
{
	#region Defines

	/// <summary>
	/// Shared by the open and close tweens, and exposed to subclasses through GetTweenDuration.
	/// </summary>
	private const float AnimationTime = 0.3f;

	#endregion

	[SerializeField, Header("--親オブジェ")]
	private RectTransform m_Root = null;

	[Header("--キャンバスグループ"), SerializeField]
	private CanvasGroup	m_CanvasGroup = null;

	[SerializeField, Header("--ボタン入力管理")]
	private MenuButtonGroup	m_ButtonGroup = null;

	[SerializeField, Header("--ヘッダーのテキスト")]
	private Text m_Title = null;	

	[SerializeField, Header("--タップガード")]
	private GameObject m_TapGuard = null;

	/// <summary>
	/// True for the whole of CloseAnimation, so repeated close calls return early instead of
	/// popping the back-key stack a second time.
	/// </summary>
	protected bool IsClosing;
	
	/// <summary>
	/// ポップアップウィンドウの背景
	/// </summary>
	protected GameObject TapGuard
	{
		get { return m_TapGuard; }
	}

	/// <summary>
	/// ボタン入力管理
	/// </summary>
	protected MenuButtonGroup ButtonGroup
	{
		get { return m_ButtonGroup; }
	}

	public bool IsVisible
	{
		get;
		protected set;
	}

	public bool IsInteractive
	{
		get;
		private set;
	}

	/// <summary>
	/// ウィンドウサイズ
	/// </summary>
	public Vector2 WindowSize
	{
		get
		{
			return m_Root.sizeDelta;
		}
		protected set
		{
			m_Root.sizeDelta = value;
		}
	}

	/// <summary>
	/// ポップアップを閉じ終わったときに実行される
	/// </summary>
	public event Action<PopupBase> Closing;

	/// <summary>
	/// ポップアップが破棄または非表示化されたときに実行される
	/// </summary>
	public event Action<PopupBase> Closed;

	/// <summary>
	/// Presses reach OnButtonPressed only when no popup animation or screen fade is running, since
	/// both flags are raised for the length of a tween.
	/// </summary>
	private void OnButtonClick(int index)
	{
		if (!IsInteractive && !ScreenManager.FadeEnabled)
		{
			OnButtonPressed(index);
		}
	}

	protected virtual void OnDestroy()
	{
		if (Closed != null)
		{
			Closed(this);
		}
	}

	protected virtual IEnumerator OpenAnimation()
	{
		Show();
		ScreenManager.FadeEnabled = true;
		IsInteractive = true;
		// The tween value becomes the root's y scale, so the window unfolds vertically while x and
		// z are kept.
		yield return StartCoroutine(TweenCoroutines.Tween(AnimationTime, TweenCoroutines.EaseType.OutQuad, (float value) =>
		{
			m_Root.localScale = new Vector3(1f, value, m_Root.localScale.z);
		}, null));
		ScreenManager.FadeEnabled = false;
		IsInteractive = false;
		OpenEnd();
	}

	protected virtual IEnumerator CloseAnimation(bool destroyOnClose = true)
	{
		IsClosing = true;
		ScreenManager.FadeEnabled = true;
		yield return StartCoroutine(TweenCoroutines.Tween(AnimationTime, TweenCoroutines.EaseType.InQuad, (float value) =>
		{
			m_Root.localScale = new Vector3(1f, 1f - value, m_Root.localScale.z);
		}, null));
		ScreenManager.FadeEnabled = false;
		// IsInteractive stays true while Hide runs and Closing subscribers are called, so button
		// presses made inside those handlers are ignored.
		IsInteractive = true;
		Hide();
		InputManager.BackKeyEventLock(false);
		if (Closing != null)
		{
			Closing(this);
		}
		IsInteractive = false;
		IsClosing = false;
		// Closed fires once on either path: through OnDestroy after Destroy, or directly in the
		// reuse branch.
		if (destroyOnClose)
		{
			Destroy(gameObject);
		}
		else
		{
			if (m_TapGuard != null)
			{
				m_TapGuard.SetActive(false);
			}
			// A reused popup keeps zero width and height until the next OpenAnimation sets it again.
			m_Root.localScale = new Vector3(0f, 0f, m_Root.localScale.z);
			if (Closed != null)
			{
				Closed(this);
			}
		}
	}

	protected virtual void OnButtonPressed(int index)
	{
	}

	protected void FitWindowToText(Text text)
	{
		// Example: window (600,300) and text sizeDelta (-40,-100) give area (560,200); a
		// preferredHeight of 260 grows the window to (600,360), and a preferredWidth above 560
		// switches the text to left alignment.
		Vector2 area = WindowSize + text.rectTransform.sizeDelta;
		float extra = Mathf.Clamp(text.preferredHeight - area.y, 0f, float.MaxValue);
		WindowSize = new Vector2(WindowSize.x, WindowSize.y + extra);
		if (text.preferredWidth > area.x)
		{
			text.alignment = TextAnchor.MiddleLeft;
		}
		else
		{
			text.alignment = TextAnchor.MiddleCenter;
		}
	}

	/// <summary>
	/// ポップアップ初期化処理
	/// 非表示化とボタン入力管理イベント発行時処理設定
	/// </summary>
	public virtual void Init()
	{
		Hide();
		if (m_ButtonGroup != null)
		{
			// Buttons do nothing until Init has run, because this is the only place the click
			// event is wired.
			m_ButtonGroup.onClickEvent += OnButtonClick;
		}
	}

	public void Show()
	{
		m_CanvasGroup.alpha = 1f;
		IsVisible = true;
	}

	public void Hide()
	{
		m_CanvasGroup.alpha = 0f;
		IsVisible = false;
	}

	/// <summary>
	/// ポップアップを開く
	/// </summary>
	/// <param name="aTitle">ポップアップタイトル</param>
	/// <param name="action">戻るキー押下時の処理</param>
	public void Open(string aTitle, Action action)
	{
		// The back key stays locked from here until OpenEnd, so it can't fire while the popup is
		// opening.
		InputManager.BackKeyEventPush(action);
		InputManager.BackKeyEventLock(true);
		SoundManager.PlaySE(5u, false);
		if (m_Title != null)
		{
			m_Title.text = aTitle;
		}
		StartCoroutine(OpenAnimation());
	}

	/// <summary>
	/// ポップアップを開き終わったときに実行される
	/// </summary>
	public virtual void OpenEnd()
	{
		InputManager.BackKeyEventLock(false);
	}

	/// <summary>
	/// ポップアップを閉じる
	/// </summary>
	public void Close()
	{
		if (IsClosing)
		{
			return;
		}
		InputManager.BackKeyEventLock(true);
		InputManager.BackKeyEventPop();
		SoundManager.PlaySE(6u, false);
		StartCoroutine(CloseAnimation(true));
	}

	/// <summary>
	/// ポップアップを破棄せずに閉じ、再利用できるようにする
	/// </summary>
	public void NotDestroyClose()
	{
		if (IsClosing)
		{
			return;
		}
		InputManager.BackKeyEventLock(true);
		InputManager.BackKeyEventPop();
		SoundManager.PlaySE(6u, false);
		StartCoroutine(CloseAnimation(false));
	}

	/// <summary>
	/// ポップアップが閉じられるまで待機
	/// </summary>
	public virtual CustomYieldInstruction WaitClose()
	{
		// Completes as soon as Hide clears IsVisible inside CloseAnimation, which is before
		// Closing is raised.
		return new WaitWhile(() => IsVisible);
	}

	protected RectTransform GetRoot()
	{
		return m_Root;
	}

	protected float GetTweenDuration()
	{
		return AnimationTime;
	}

	/// <summary>
	/// ポップアップウィンドウサイズ設定
	/// </summary>
	/// <param name="size">サイズ</param>
	public void SetWindowSize(Vector2 size)
	{
		WindowSize = size;
	}

	public void OnForcedClose()
	{
		if (IsClosing)
		{
			return;
		}
		InputManager.BackKeyEventLock(true);
		InputManager.BackKeyEventPop();
		// Clearing both events means no subscriber is notified, including through OnDestroy;
		// unlike Close, no sound is played.
		Closing = null;
		Closed = null;
		StartCoroutine(CloseAnimation(true));
	}
}
