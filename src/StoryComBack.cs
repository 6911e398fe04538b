/*
 * Keeps a set of named background and still sprites and shows them on two UI images. Sprites are
 * loaded by coroutine into a name-keyed dictionary, and their loader keys are kept for release.
 * Show picks a sprite by name and displays it directly, by a crossfade, or by an enlarged pan. The
 * two images trade active and inactive roles so that one can fade out while the other fades in. A
 * one-shot completion callback reports the end of a display, and OnTouchTextEnd skips any effect
 * still running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryComBack : StoryComBase
{
	enum DisplayState
	{
		None,
		Show,
	}

	enum LoadKind
	{
		BG,
		Still,
	}

	[SerializeField]
	Image m_Image1;
	[SerializeField]
	Image m_Image2;

	DisplayState m_state;

	/// <summary>
	/// The image currently meant to be on screen; CrossMove swaps it with m_InactiveImage, which
	/// carries the outgoing or overlay picture.
	/// </summary>
	Image m_ActiveImage;
	Image m_InactiveImage;

	UtilObjectMove m_ActiveMove;
	UtilObjectMove m_InactiveMove;

	Dictionary<string, Sprite> m_bg = new Dictionary<string, Sprite>();
	/// <summary>
	/// Loader keys for every loaded sprite, released in OnDestroy and OnDestroyResouce.
	/// </summary>
	List<ulong> m_uKeyList = new List<ulong>();

	Action m_callback = null;

	/// <summary>
	/// Set only by the "bigup" effect, so OnTouchTextEnd can stop that coroutine.
	/// </summary>
	Coroutine m_MoveCaro = null;

	static readonly Vector2 ANCHOR_POS = new Vector2(0.5f, 0.5f);
	static readonly float BIG_UP_SIZE = 1.5f;

	private void OnDestroy()
	{
		for (int i = 0; i < m_uKeyList.Count; i++)
		{
			SpriteLoader.ReleaseResource(m_uKeyList[i]);
		}
	}

	// Use this for initialization
	void Start()
	{
		m_state = DisplayState.None;
		m_ActiveMove = m_Image1.GetComponent<UtilObjectMove>();
		m_InactiveMove = m_Image2.GetComponent<UtilObjectMove>();
		// Image1 starts as the active image, so the first crossfade moves the picture to Image2.
		m_ActiveImage = m_Image1;
		m_InactiveImage = m_Image2;
	}

	public void InitBG(List<RequestParams> _charalist, Action _callback)
	{
		StartCoroutine(LoadBG(_charalist, LoadKind.BG, _callback));
	}

	public void InitCG(List<RequestParams> _charalist, Action _callback)
	{
		StartCoroutine(LoadBG(_charalist, LoadKind.Still, _callback));
	}

	/// <summary>
	/// Loads each entry one at a time, since each loader coroutine is awaited before the next
	/// starts. BG entries use LoadSpriteByPath and Still entries use LoadSpriteByRoute. Either way,
	/// "storage" is the source and "name" is the dictionary key.
	/// </summary>
	IEnumerator LoadBG(List<RequestParams> _charalist, LoadKind type, Action _callback)
	{
		var loaded = 0;
		for (var len = 0; len < _charalist.Count; len++)
		{
			switch (type)
			{
				case LoadKind.BG:
					yield return StartCoroutine(SpriteLoader.LoadSpriteByPath(_charalist[len].Parameters["storage"].ToString(), (bg_uKey, bg_state, bg) =>
					{
						m_uKeyList.Add(bg_uKey);
						// Dictionary.Add throws on a repeated name, so every name must be unique
						// across all InitBG and InitCG calls until the resources are released.
						m_bg.Add(_charalist[len].Parameters["name"].ToString(), bg);
						++loaded;
					}));
					break;
				case LoadKind.Still:
					yield return StartCoroutine(SpriteLoader.LoadSpriteByRoute(_charalist[len].Parameters["storage"].ToString(), (bg_uKey, bg_state, bg) =>
					{
						m_bg.Add(_charalist[len].Parameters["name"].ToString(), bg);
						m_uKeyList.Add(bg_uKey);
						++loaded;
					}));
					break;
			}
		}

		// Holds the callback until every loader callback has counted itself. This covers a loader
		// that returns before invoking its callback.
		while (loaded < _charalist.Count)
		{
			yield return null;
		}

		if (_callback != null)
		{
			_callback();
		}
	}

	public void Show(Dictionary<string, object> _param, Action _callback, Action<bool> _touchActive)
	{
		m_callback = _callback;

		var name = ParamReader.GetValue<string>(_param, "name", string.Empty);
		var effect = ParamReader.GetValue<string>(_param, "effect", string.Empty);
		var ep = ParamReader.GetValue<float>(_param, "effect_param", 0f);
		var col = ParamReader.GetValue<Color>(_param, "color", Color.white);

		// An unknown name logs an error and returns before the callback or state are touched. An
		// empty name is allowed and shows no sprite.
		if ((string.Empty != name) && (false == m_bg.ContainsKey(name)))
		{
			DebugLog.ReportErrorLine(name + "が背景配列に入っていません。");
			return;
		}

		Sprite tex = (string.Empty != name) ? m_bg[name] : null;

		m_state = DisplayState.Show;

		// Unrecognised or empty effects fall back to an immediate show. Only "bigup" runs as a
		// coroutine.
		switch (effect)
		{
			case "cross":
				CrossMove(tex, ep, col);
				break;
			case "bigup":
				m_MoveCaro = StartCoroutine(BigUp(ep, tex, col, _touchActive));
				break;
			default:
				NomalShow(tex, col);
				break;
		}
	}

	void CrossMove(Sprite tex, float time, Color color)
	{
		time *= StoryScenario.PlaySpeed;

		//入れ替え
		ActiveSet(m_InactiveImage, m_ActiveImage, m_InactiveMove, m_ActiveMove);

		m_ActiveImage.sprite = tex;
		m_ActiveImage.SetNativeSize();
		m_ActiveImage.rectTransform.anchoredPosition = ANCHOR_POS;

		m_ActiveImage.enabled = true;
		m_ActiveImage.color = color;
		m_InactiveImage.enabled = true;

		m_InactiveMove.FadeOut(time, () =>
		{
			m_InactiveImage.enabled = false;
			// State stays Show until the fade-out ends, so a touch during the fade takes the skip
			// path in OnTouchTextEnd.
			m_state = DisplayState.None;
		});

		m_ActiveMove.FadeIn(time, null);

		// Completion fires right away, without waiting for the fade to finish.
		EndCall();
	}

	void NomalShow(Sprite tex, Color color)
	{
		m_ActiveImage.color = color;
		m_ActiveImage.sprite = tex;
		m_ActiveImage.SetNativeSize();
		m_ActiveMove.SetAlpha(1);
		m_InactiveImage.enabled = false;

		m_state = DisplayState.None;

		EndCall();
	}

	/// <summary>
	/// Puts the same sprite on both images. The active copy is sent behind as the final picture,
	/// while the inactive copy is enlarged and panned, then faded out to reveal it. All waits scale
	/// with PlaySpeed.
	/// </summary>
	IEnumerator BigUp(float _param, Sprite tex, Color color, Action<bool> _touchActive)
	{
		m_ActiveImage.color = color;
		m_InactiveImage.color = color;
		StoryScenario.isTextFull(false);
		//画像入れ替え
		m_ActiveImage.sprite = tex;
		m_InactiveImage.sprite = tex;
		m_ActiveImage.SetNativeSize();
		m_InactiveImage.SetNativeSize();
		m_ActiveImage.rectTransform.anchoredPosition = ANCHOR_POS;
		m_InactiveImage.rectTransform.anchoredPosition = ANCHOR_POS;

		m_InactiveImage.enabled = true;

		//表示
		m_ActiveMove.SetAlpha(1.0f);
		m_InactiveMove.SetAlpha(1.0f);
		_touchActive(true);
		//新画像を最背面に
		m_ActiveImage.rectTransform.SetAsFirstSibling();

		//拡大
		Vector2 nowSize = m_InactiveImage.rectTransform.sizeDelta;
		Vector2 afterSize = new Vector2(nowSize.x * BIG_UP_SIZE, nowSize.y * BIG_UP_SIZE);
		m_InactiveImage.rectTransform.sizeDelta = afterSize;

		//移動
		float rangeX = m_InactiveImage.rectTransform.sizeDelta.x / 6 / 5;
		float rangeY = m_InactiveImage.rectTransform.sizeDelta.y / 6;

		m_InactiveImage.rectTransform.anchoredPosition = new Vector2(rangeX * (5 - _param), rangeY);

		var tar = m_InactiveImage.rectTransform.anchoredPosition.y - rangeY * 2;
		var tarPos = new Vector2(m_InactiveImage.rectTransform.anchoredPosition.x, tar);

		ScreenManager.FadeIn(2 * StoryScenario.PlaySpeed, Color.black, null);
		yield return new WaitForSeconds(1 * StoryScenario.PlaySpeed);
		var move = false;
		m_InactiveMove.MoveObj(m_InactiveImage.rectTransform.anchoredPosition, tarPos, 5 * StoryScenario.PlaySpeed, () =>
		{
			move = true;
		});
		while (move == false)
		{
			yield return null;
		}

		move = false;
		m_InactiveMove.FadeOut(2 * StoryScenario.PlaySpeed, () =>
		{
			m_InactiveImage.rectTransform.anchoredPosition = Vector3.zero;
			// Restores the overlay's size so a later effect starts from the unenlarged image.
			m_InactiveImage.rectTransform.sizeDelta = m_ActiveImage.rectTransform.sizeDelta;
			m_InactiveImage.enabled = false;
			move = true;
		});
		while (move == false)
		{
			yield return null;
		}
		yield return new WaitForSeconds(1 * StoryScenario.PlaySpeed);
		StoryScenario.isTextFull(true);
		EndCall();
	}

	/// <summary>
	/// Only reassigns the role references; no image state changes.
	/// </summary>
	void ActiveSet(Image active, Image inactive, UtilObjectMove activeM, UtilObjectMove inactiveM)
	{
		m_ActiveMove = activeM;
		m_ActiveImage = active;

		m_InactiveMove = inactiveM;
		m_InactiveImage = inactive;
	}

	public void Shake(float _x, float _y, float _time)
	{
		m_ActiveMove.ShakeObj(_x, _y, _time, () =>
		{
			// Returns the image to its origin once the shake ends.
			m_ActiveMove.transform.localPosition = Vector3.zero;
		});
	}

	/// <summary>
	/// Clearing after the call makes the callback fire at most once per Show.
	/// </summary>
	void EndCall()
	{
		if (m_callback != null)
		{
			m_callback();
			m_callback = null;
		}
	}

	public override void OnTouchTextEnd()
	{
		// Cleared first so that skipping an effect never fires the pending completion callback.
		m_callback = null;

		m_ActiveMove.StopMove();
		m_InactiveMove.StopMove();

		switch (m_state)
		{
			case DisplayState.None:
				break;
			// Forces the end state of any running effect: the overlay is hidden, the main image is
			// opaque, the pan coroutine is stopped, and the size, position and text display are
			// restored.
			case DisplayState.Show:
				m_InactiveMove.SetAlpha(0.0f);
				m_InactiveImage.enabled = false;
				m_ActiveMove.SetAlpha(1.0f);
				m_ActiveMove.StopMove();
				m_InactiveMove.StopMove();
				if (m_MoveCaro != null)
				{
					StopCoroutine(m_MoveCaro);
					m_MoveCaro = null;
				}
				m_InactiveImage.rectTransform.anchoredPosition = Vector3.zero;
				m_InactiveImage.rectTransform.sizeDelta = m_ActiveImage.rectTransform.sizeDelta;
				StoryScenario.isTextFull(true);
				break;
			default:
				break;
		}
	}

	public void OnDestroyResouce()
	{
		m_Image1.sprite = null;
		m_Image2.sprite = null;

		for (var i = 0; i < m_uKeyList.Count; i++)
		{
			SpriteLoader.ReleaseResource(m_uKeyList[i]);
		}
		// Keys and loaded sprites are both cleared, so the same names can be loaded again.
		m_uKeyList.Clear();
		m_bg.Clear();
	}

	/// <summary>
	/// bg_new の先読み：背景を1枚読み込む。読み込みを始めたら true。
	/// </summary>
	public bool bg_new(Dictionary<string, object> _param)
	{
		// Returns true as soon as loading starts, not once the sprite is ready. No callback is
		// passed.
		StartCoroutine(LoadBG(new List<RequestParams> { new RequestParams("bg_new", _param) }, LoadKind.BG, null));
		return true;
	}

	/// <summary>
	/// cg_new の先読み：スチルを1枚読み込む。読み込みを始めたら true。
	/// </summary>
	public bool cg_new(Dictionary<string, object> _param)
	{
		StartCoroutine(LoadBG(new List<RequestParams> { new RequestParams("cg_new", _param) }, LoadKind.Still, null));
		return true;
	}
}
