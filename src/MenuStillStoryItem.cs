/*
 * A list item that shows a still image with its title and toggles between a thumbnail and an
 * enlarged view. Init fills in the content, remembers the button number and book callback, and
 * records the canvas position. The glass click enlarges the still only when it is small and idle,
 * and the still click shrinks it only when it is big and idle. Both coroutines finish through
 * AnimEnd, which flips the size flag and clears the busy flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// スチルストーリー子供===========================================================
/// </summary>
public class MenuStillStoryItem : MonoBehaviour
{
	[SerializeField, Header("--スチルイメージ")]
	private Image m_StillImage = null;
	[SerializeField, Header("--タイトル")]
	private Text m_Title = null;
	[SerializeField, Header("--キャンバス")]
	private Canvas m_Canvas = null;
	[SerializeField, Header("--透過用のキャンバスグループ")]
	private CanvasGroup m_CanvasGroup = null;

	private System.Action<int> m_BookCallback = null;//>本ボタンが押された時のコールバック

	private bool m_IsBig = false;//拡大中かどうか
	private bool m_IsAnim = false;//アニメーション中かどうか

	/// <summary>ボタン番号</summary>
	private int m_ButtonNum = 0;//ボタン番号

	/// <summary>拡大中のソート順</summary>
	private static readonly int SORTORDER = 105;

	/// <summary>拡大時のサイズ</summary>
	private static readonly Vector2 MAX_IMAGE_SIZE = new Vector2(1334, 1000);
	/// <summary>通常時のサイズ</summary>
	private static readonly Vector2 MIN_IMAGE_SIZE = new Vector2(358, 202);
	/// <summary>スチルが移動するスピード</summary>
	private static readonly float STILL_MOVE_SPEED = 0.5f;
	/// <summary>キャンバスがアクティブになる時間(0~1)</summary>
	private static readonly float CANVAS_ACTIVE_TIME = 0.9f;

	private RectTransform m_RootTransform = null;
	/// <summary>
	/// World position recorded in Init. Each tween runs between this position and the world origin.
	/// </summary>
	private Vector3 m_FirstPosition = Vector3.zero;

	// ------------------------------------------------------------------------------
	// name : Start
	// desc : 開始時に呼ばれる
	// ------------------------------------------------------------------------------
	private void Start()
	{
		m_IsAnim = false;
		m_IsBig = false;
		// Init reads this cached RectTransform to record the start position, so it relies on Start
		// having run first.
		m_RootTransform = m_Canvas.GetComponent<RectTransform>();
	}

	/// <summary>初期化を行います</summary>
	/// <param name="_num">ボタン番号</param>
	/// <param name="_data">データ</param>
	/// <param name="_sp">表示する画像</param>
	/// <param name="_bookCallback">本ボタンが押された時のコールバック</param>
	public void Init(int _num,StillData _data,Sprite _sp,System.Action<int> _bookCallback)
	{
		//表示
		Show();

		m_ButtonNum = _num;

		m_BookCallback = _bookCallback;
		m_StillImage.sprite = _sp;
		m_Title.text = _data.Title;

		m_FirstPosition = m_RootTransform.position;

	}

	/// <summary>
	/// リセット
	/// </summary>
	public void Resrt()
	{
		m_IsBig = false;
		m_CanvasGroup.alpha = 1;
		m_StillImage.sprite = null;
		m_Canvas.overrideSorting = false;
	}

	/// <summary>
	/// 表示します
	/// </summary>
	public void Show()
	{
		this.gameObject.SetActive(true);

		// Show and Hide both reset, so a reused item starts small, opaque, without a sprite and at
		// normal draw order.
		Resrt();
	}

	/// <summary>
	/// 非表示にします
	/// </summary>
	public void Hide()
	{
		this.gameObject.SetActive(false);

		Resrt();
	}

	/// <summary>本ボタンが押された時に呼ばれる</summary>
	public void OnClickbook()
	{
		SoundManager.PlaySE(2, false);

		// Passes the stored button number so one shared callback can tell which item was pressed.
		m_BookCallback(m_ButtonNum);
	}

	/// <summary>スチルが押された時に呼ばれる</summary>
	public void OnClickGlass()
	{
		if (m_IsAnim || m_IsBig)
		{
			return;
		}

		SoundManager.PlaySE(2, false);

		m_IsAnim = true;// アニメーション中
		// The busy flag is set before the coroutine starts, so repeated clicks during the tween
		// return early.
		StartCoroutine(ScaleUpStill(AnimEnd));
	}
	/// <summary> スチルが押された時に呼ばれる </summary>
	public void OnClickStill()
	{
		if(m_IsAnim || (m_IsBig == false))
		{
			return;
		}

		SoundManager.PlaySE(2, false);

		m_IsAnim = true;
		StartCoroutine(ScaleDownStill(AnimEnd));
	}

	/// <summary>
	/// アニメーションが終わった時に呼ばれる
	/// </summary>
	private void AnimEnd()
	{
		m_IsAnim = false;
		// A toggle works because the same callback ends both the enlarge and the shrink.
		m_IsBig = !m_IsBig;

		ScreenManager.FadeEnabled = false;
	}

	/// <summary>拡大コルーチン</summary>
	private IEnumerator ScaleUpStill(System.Action _end)
	{
		ScreenManager.FadeEnabled = true;

		m_Canvas.overrideSorting = true;
		// Draws the enlarged still above items at normal order while it grows.
		m_Canvas.sortingOrder = SORTORDER;

		yield return StartCoroutine(TweenCoroutines.Tween(STILL_MOVE_SPEED, TweenCoroutines.EaseType.OutQuint, (time) =>
		{
			// Linear in eased time: at 0 the size is 358x202, at 0.5 it is 846x601, and at 1 it is
			// 1334x1000.
			m_RootTransform.sizeDelta = MIN_IMAGE_SIZE + (MAX_IMAGE_SIZE - MIN_IMAGE_SIZE) * time;
			// Computes start*(1-time), which moves from the start position to the origin while
			// keeping the original z.
			var _pos = m_FirstPosition - (m_FirstPosition * time);
			_pos.z = m_FirstPosition.z;
			m_RootTransform.position = _pos;
		}, null));

		_end();
	}

	/// <summary>縮小コルーチン</summary>
	private IEnumerator ScaleDownStill(System.Action _end)
	{
		ScreenManager.FadeEnabled = true;

		yield return StartCoroutine(TweenCoroutines.Tween(STILL_MOVE_SPEED, TweenCoroutines.EaseType.OutQuint, (time) =>
		{
			// Runs the enlarge in reverse: at time 1 it gives 1334-976 by 1000-798, which is
			// 358x202.
			m_RootTransform.sizeDelta = MAX_IMAGE_SIZE + (MAX_IMAGE_SIZE - MIN_IMAGE_SIZE) * -time;
			var _pos = m_FirstPosition * time;
			_pos.z = m_FirstPosition.z;
			m_RootTransform.position = _pos;
			// Sorting returns to normal just before the end, at 0.9, and the check makes sure the
			// change is made only once.
			if (time > CANVAS_ACTIVE_TIME && m_Canvas.overrideSorting)
			{
				m_Canvas.overrideSorting = false;
			}
		}, null));

		_end();
	}


}
