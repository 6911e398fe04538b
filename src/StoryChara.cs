/*
 * Builds a character from a Resources prefab, loads its body sprite through
 * SpriteLoader.LoadSpriteByDetail, and passes the instance to the caller only after loading. A new
 * instance starts fully transparent. Show and Hide drive a single CanvasGroup fade whose target
 * and completion callback live in fields, so a tap (OnTouchTextEnd) can jump to the end and still
 * fire the callback. Fade, lip sync and shake each keep their own coroutine handle, so a new
 * request can stop or reuse the running one. Resource keys collected while loading are released in
 * OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 立ち絵キャラ
/// A standing character of the story player, the main menu commander and the battle cut-ins: a
/// body image for the current form (pose) with a face image over it, eye wink and lip sync, drawn
/// at a depth among the other characters. Story commands address it by name (chara_show,
/// chara_hide, chara_form, chara_face); the cut-ins drive it directly (Show, SetForm, SetFace).
/// </summary>
public class StoryChara : MonoBehaviour
{
	/// <summary>Resources path of the character prefab.</summary>
	private const string PrefabPath = "Prefabs/Story/StoryChara";
	/// <summary>
	/// Seconds used by both Show overloads and by Hide when no "time" is given or fading is
	/// requested.
	/// </summary>
	private const float DefaultFadeTime = 0.3f;

	[SerializeField]
	private RectTransform m_FormRoot;
	[SerializeField]
	private Image m_BodyImage;
	[SerializeField]
	private Image m_FaceImage;
	[SerializeField]
	private Image m_EmotionImage;
	[SerializeField]
	private EyeWink m_EyeWink;
	[SerializeField]
	private CanvasGroup m_CanvasGroup;

	private string m_Name = string.Empty;
	private uint m_CharaId;
	private int m_Form;
	private int m_Face;
	private int m_Depth;
	private bool m_IsSpeaking;
	private Coroutine m_FadeCoroutine;
	private Coroutine m_LipCoroutine;
	private Coroutine m_ShakeCoroutine;
	/// <summary>
	/// The rest position. Shakes offset from it and every shake end or cancel returns here, so Show
	/// updates it before placing the character.
	/// </summary>
	private Vector3 m_BasePosition;
	/// <summary>
	/// The target and callback of the current fade are kept in fields so FinishFade can complete it
	/// from either FadeRun or a tap.
	/// </summary>
	private Action m_FadeCallback;
	private float m_FadeTarget;
	/// <summary>
	/// One key per loaded sprite, released once each in OnDestroy.
	/// </summary>
	private readonly List<ulong> m_ResourceKeys = new List<ulong>();

	/// <summary>
	/// ストーリーコマンド（chara_new）から生成。name がキャラ名、storage がキャラID。
	/// </summary>
	public static void Create(RequestParams _param, Transform _parent, Action<StoryChara> _callback)
	{
		// Null parameters are treated as empty, so every read falls back to its default.
		Dictionary<string, object> dic = _param.Parameters ?? new Dictionary<string, object>();
		string name = ReadString(dic, "name", string.Empty);
		// "storage" wins; if it is missing or not numeric, "id" is tried, then 0. The float is
		// truncated by the cast, so "12.7" gives 12.
		uint charaId = (uint)ReadFloat(dic, "storage", ReadFloat(dic, "id", 0f));
		Create(name, charaId, _parent, _callback);
	}

	/// <summary>
	/// 名前とキャラIDから生成し、立ち絵の読み込みが終わったら callback に渡す。
	/// Without a prefab the callback receives null.
	/// </summary>
	public static void Create(string _name, uint _charaId, Transform _parent, Action<StoryChara> _callback)
	{
		StoryChara prefab = Resources.Load<StoryChara>(PrefabPath);
		if (prefab == null)
		{
			if (_callback != null)
			{
				_callback(null);
			}
			return;
		}
		// Instantiated before the null check could matter; the early return above means _callback
		// gets null only when the prefab is missing.
		StoryChara chara = Instantiate(prefab);
		chara.transform.SetParent(_parent, false);
		chara.m_Name = _name;
		chara.m_CharaId = _charaId;
		chara.gameObject.name = _name;
		// Taken after parenting, so the rest position is the prefab's local position under
		// _parent.
		chara.m_BasePosition = chara.transform.localPosition;
		// Starts invisible so the body is not seen before a Show fades it in.
		chara.SetAlpha(0f);
		// Runs on the new instance, so destroying it before loading ends stops the routine and the
		// callback never fires.
		chara.StartCoroutine(chara.Load(_callback));
	}

	private IEnumerator Load(Action<StoryChara> _callback)
	{
		// The key is recorded even when m_BodyImage is unassigned, so every loaded resource is
		// still released on destroy.
		yield return StartCoroutine(SpriteLoader.LoadSpriteByDetail(m_CharaId, (ulong key, ResourceHandle handle, Sprite sprite) =>
		{
			m_ResourceKeys.Add(key);
			if (m_BodyImage != null)
			{
				m_BodyImage.sprite = sprite;
			}
		}));
		// Fires after the load routine ends whether or not a sprite was delivered.
		if (_callback != null)
		{
			_callback(this);
		}
	}

	private void OnDestroy()
	{
		for (int i = 0; i < m_ResourceKeys.Count; i++)
		{
			SpriteLoader.ReleaseResource(m_ResourceKeys[i]);
		}
		m_ResourceKeys.Clear();
	}

	public string Chara_Name()
	{
		return m_Name;
	}

	/// <summary>
	/// 表示（ストーリーコマンド）。form/face/x/y/time を読み、フェードインが終わったら callback。
	/// </summary>
	public void Show(Dictionary<string, object> _param, Action _callback)
	{
		Dictionary<string, object> dic = _param ?? new Dictionary<string, object>();
		// force is false, so an unchanged form is a no-op; missing form, face, x or y keep the
		// current values.
		SetForm((int)ReadFloat(dic, "form", m_Form), false);
		SetFace((int)ReadFloat(dic, "face", m_Face));
		m_BasePosition = new Vector3(ReadFloat(dic, "x", m_BasePosition.x), ReadFloat(dic, "y", m_BasePosition.y), m_BasePosition.z);
		transform.localPosition = m_BasePosition;
		gameObject.SetActive(true);
		// Fades to 1 over "time" seconds, 0.3 by default; a time of 0 or less shows it at once and
		// calls back in this call.
		Fade(1f, ReadFloat(dic, "time", DefaultFadeTime), _callback);
	}

	/// <summary>
	/// 表示（カットイン）。表情・位置・描画順を指定して出す。fade が false ならその場で表示。
	/// </summary>
	public void Show(int _face, Vector3 _position, int _depth, bool _fade = false)
	{
		SetFace(_face);
		m_BasePosition = _position;
		transform.localPosition = _position;
		SetDepth(_depth);
		gameObject.SetActive(true);
		// A zero time makes Fade complete immediately through FinishFade.
		Fade(1f, _fade ? DefaultFadeTime : 0f, null);
	}

	/// <summary>
	/// 非表示。フェードアウトが終わったら非アクティブにして callback。
	/// </summary>
	public void Hide(Dictionary<string, object> _param = null, Action _callback = null)
	{
		// Without parameters the hide is instant; with parameters but no "time" it fades over 0.3
		// seconds.
		float time = _param != null ? ReadFloat(_param, "time", DefaultFadeTime) : 0f;
		// Lip sync is stopped first so the face is restored before the character disappears.
		StopLipSync();
		// Deactivation happens in the fade callback, so the object stays active until the fade
		// ends or a tap finishes it.
		Fade(0f, time, () =>
		{
			gameObject.SetActive(false);
			if (_callback != null)
			{
				_callback();
			}
		});
	}

	public RectTransform GetFormRectTrans()
	{
		// Falls back to this object's own transform; "as" yields null if that is not a
		// RectTransform.
		return m_FormRoot != null ? m_FormRoot : transform as RectTransform;
	}

	/// <summary>
	/// ポーズ変更。同じポーズでも _force なら表情と目パチを付け直す。
	/// </summary>
	public void SetForm(int _form, bool _force = false)
	{
		// Only m_Form is stored; reapplying the current face through SetFace is what _force
		// repeats.
		if (m_Form == _form && !_force)
		{
			return;
		}
		m_Form = _form;
		SetFace(m_Face);
	}

	/// <summary>
	/// 表情変更。顔画像を表示状態にする。
	/// </summary>
	public void SetFace(int _face)
	{
		// The index is only stored; this method just makes the face image active.
		m_Face = _face;
		if (m_FaceImage != null)
		{
			m_FaceImage.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// 表情を通常に戻して目パチを始める。
	/// </summary>
	public void SetFaceEyeWink()
	{
		SetFace(0);
		StartEyeWink();
	}

	public void StartEyeWink()
	{
		if (m_EyeWink != null)
		{
			m_EyeWink.StartWink();
		}
	}

	/// <summary>
	/// 口パク開始（メインメニュー）。
	/// </summary>
	public void LipSynq()
	{
		StartLipSync();
	}

	/// <summary>
	/// 話し手として口パクを始める。表示中でなければ始めずに false。
	/// </summary>
	public bool StartLipSync()
	{
		// Refuses on an inactive object, where a coroutine cannot be started, and reports that
		// with false.
		if (!gameObject.activeInHierarchy)
		{
			return false;
		}
		m_IsSpeaking = true;
		// A running loop is reused, so repeated calls only keep m_IsSpeaking true and never stack
		// loops.
		if (m_LipCoroutine == null)
		{
			m_LipCoroutine = StartCoroutine(LipSyncLoop());
		}
		return true;
	}

	/// <summary>
	/// Toggles the face image every 0.1 seconds, so it is hidden, then shown, and so on. The loop
	/// notices m_IsSpeaking is false only at its next step, then re-enables the face and clears the
	/// handle so StartLipSync can start a new loop.
	/// </summary>
	private IEnumerator LipSyncLoop()
	{
		bool open = false;
		while (m_IsSpeaking)
		{
			open = !open;
			if (m_FaceImage != null)
			{
				m_FaceImage.enabled = !open;
			}
			yield return new WaitForSeconds(0.1f);
		}
		if (m_FaceImage != null)
		{
			m_FaceImage.enabled = true;
		}
		m_LipCoroutine = null;
	}

	public void StopLipSync()
	{
		// Only clears the flag; the loop ends itself within 0.1 seconds. Restarting within that
		// window keeps the same loop running.
		m_IsSpeaking = false;
	}

	/// <summary>
	/// 話し手から外す。口パクを止めて目パチだけにする。
	/// </summary>
	public void StopSpeak()
	{
		StopLipSync();
		StartEyeWink();
	}

	public void EmotionHide()
	{
		if (m_EmotionImage != null)
		{
			m_EmotionImage.gameObject.SetActive(false);
		}
	}

	public int GetDepth()
	{
		return m_Depth;
	}

	/// <summary>
	/// 描画順。兄弟の並び順に反映する。
	/// </summary>
	public void SetDepth(int _depth)
	{
		m_Depth = _depth;
		// The depth is used directly as the sibling index under the parent, so it decides the
		// drawing order among the other characters.
		transform.SetSiblingIndex(_depth);
	}

	/// <summary>
	/// 揺らす。_x/_y の幅で _time 秒揺らして元の位置に戻す。
	/// </summary>
	public void Shake(float _x, float _y, float _time)
	{
		// A running shake is stopped and the position reset, so offsets never build up on each
		// other.
		if (m_ShakeCoroutine != null)
		{
			StopCoroutine(m_ShakeCoroutine);
			transform.localPosition = m_BasePosition;
		}
		m_ShakeCoroutine = StartCoroutine(ShakeRun(_x, _y, _time));
	}

	private IEnumerator ShakeRun(float _x, float _y, float _time)
	{
		float elapsed = 0f;
		while (elapsed < _time)
		{
			// A fresh random offset within ±_x and ±_y each frame. A _time of 0 or less skips the
			// loop and only resets the position.
			transform.localPosition = m_BasePosition + new Vector3(UnityEngine.Random.Range(-_x, _x), UnityEngine.Random.Range(-_y, _y), 0f);
			elapsed += Time.deltaTime;
			yield return null;
		}
		transform.localPosition = m_BasePosition;
		m_ShakeCoroutine = null;
	}

	/// <summary>
	/// テキスト送り：途中のフェードと揺れをその場で終わらせる。
	/// </summary>
	public void OnTouchTextEnd()
	{
		// Jumps the fade to its target and still fires its callback, such as Hide's deactivation.
		if (m_FadeCoroutine != null)
		{
			StopCoroutine(m_FadeCoroutine);
			FinishFade();
		}
		if (m_ShakeCoroutine != null)
		{
			StopCoroutine(m_ShakeCoroutine);
			m_ShakeCoroutine = null;
			transform.localPosition = m_BasePosition;
		}
	}

	/// <summary>
	/// メニューを開いたとき：口パクを止める。
	/// </summary>
	public void OnTouchMenu()
	{
		StopLipSync();
	}

	private void Fade(float _target, float _time, Action _callback)
	{
		// The new fade replaces the old one, and the replaced fade's callback is dropped without
		// being called.
		if (m_FadeCoroutine != null)
		{
			StopCoroutine(m_FadeCoroutine);
			m_FadeCoroutine = null;
		}
		m_FadeTarget = _target;
		m_FadeCallback = _callback;
		// Zero time, or an inactive object that cannot run a coroutine, completes at once, with
		// the callback inside this call.
		if (_time <= 0f || !gameObject.activeInHierarchy)
		{
			FinishFade();
			return;
		}
		m_FadeCoroutine = StartCoroutine(FadeRun(_time));
	}

	private IEnumerator FadeRun(float _time)
	{
		// Starts from the current alpha. Without a CanvasGroup the opposite end is assumed, though
		// SetAlpha then changes nothing.
		float start = m_CanvasGroup != null ? m_CanvasGroup.alpha : 1f - m_FadeTarget;
		float elapsed = 0f;
		while (elapsed < _time)
		{
			elapsed += Time.deltaTime;
			// Example: 0 to 1 over 0.3 seconds gives alpha 0.5 after 0.15 seconds. Mathf.Lerp
			// clamps the ratio, so an overshooting last frame stays at the target.
			SetAlpha(Mathf.Lerp(start, m_FadeTarget, elapsed / _time));
			yield return null;
		}
		FinishFade();
	}

	private void FinishFade()
	{
		m_FadeCoroutine = null;
		SetAlpha(m_FadeTarget);
		// The callback is copied and cleared before it runs, so it fires once, and a callback that
		// starts a new fade keeps that fade's callback.
		Action callback = m_FadeCallback;
		m_FadeCallback = null;
		if (callback != null)
		{
			callback();
		}
	}

	private void SetAlpha(float _alpha)
	{
		if (m_CanvasGroup != null)
		{
			m_CanvasGroup.alpha = _alpha;
		}
	}

	private static string ReadString(Dictionary<string, object> _dic, string _key, string _default)
	{
		object value;
		return _dic.TryGetValue(_key, out value) && value != null ? value.ToString() : _default;
	}

	private static float ReadFloat(Dictionary<string, object> _dic, string _key, float _default)
	{
		object value;
		float result;
		// Invariant culture makes "0.5" parse the same on every device locale; non-numeric or null
		// values return the default.
		if (_dic.TryGetValue(_key, out value) && value != null && float.TryParse(value.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result))
		{
			return result;
		}
		return _default;
	}
}
