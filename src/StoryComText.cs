/*
 * Run adds the line to the log at once, with a speaker prefix if a name is set, then starts
 * TypeLine to reveal it. FinishLine shows the full text, fires the one-shot _onEnd, then calls
 * every registered waiter with the line. A tap stops typing and goes through FinishLine as well.
 * Waiters stay registered until DestoryCallback is given the id that RegisterWaitingFinishMessage
 * returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 会話テキスト
/// The message window of the story player: the text command types its line into the window one
/// character at a time (speed from text_config), shows the speaker's name, keeps a log of past
/// lines, and tells registered waiters when a line has finished (typed out or skipped by a tap).
/// </summary>
public class StoryComText : StoryComBase
{
	/// <summary>
	/// Seconds per character until text_config sets another value.
	/// </summary>
	private const float DefaultCharTime = 0.05f;

	[SerializeField]
	private GameObject m_TextArea;
	[SerializeField]
	private Text m_Text;
	[SerializeField]
	private Text m_NameText;
	[SerializeField]
	private GameObject m_LogRoot;
	[SerializeField]
	private Text m_LogText;
	[SerializeField]
	private RectTransform m_ShakeRoot;

	private float m_CharTime = DefaultCharTime;
	private string m_Name = string.Empty;
	private string m_NextVoice = string.Empty;
	private string m_Line = string.Empty;
	private Coroutine m_TypeCoroutine;
	private Action m_OnEnd;
	private readonly List<string> m_Log = new List<string>();
	private readonly Dictionary<int, Action<object>> m_FinishWaiters = new Dictionary<int, Action<object>>();
	private int m_NextWaiterId;

	/// <summary>
	/// 1行表示。"text" を1文字ずつ出し、出し終わったら _onEnd。
	/// _isLipSync のときは話し手の口パクが文字送りの間続く。
	/// </summary>
	public void Run(Dictionary<string, object> _param, Action _onEnd, bool _isLipSync)
	{
		object value;
		// A missing "text" gives an empty line, which TypeLine finishes in the same frame.
		m_Line = _param != null && _param.TryGetValue("text", out value) && value != null ? value.ToString() : string.Empty;
		m_OnEnd = _onEnd;
		// Example: speaker "A" and line "Hi" are logged as "A : Hi"; with no speaker just "Hi".
		m_Log.Add(string.IsNullOrEmpty(m_Name) ? m_Line : m_Name + " : " + m_Line);
		m_NextVoice = string.Empty;
		// The previous line's typing is stopped. Its _onEnd was already replaced above, so only
		// the new line's callback will fire.
		if (m_TypeCoroutine != null)
		{
			StopCoroutine(m_TypeCoroutine);
		}
		m_TypeCoroutine = StartCoroutine(TypeLine());
	}

	private IEnumerator TypeLine()
	{
		// Scaled by StoryScenario.PlaySpeed: 0.05 × 2 gives 0.1 seconds per character. At 0 or
		// less the whole line appears without waiting.
		float charTime = m_CharTime * StoryScenario.PlaySpeed;
		// Starts at 1 so the first character shows immediately and the last step shows the whole
		// line.
		for (int i = 1; i <= m_Line.Length; i++)
		{
			SetText(m_Line.Substring(0, i));
			if (charTime > 0f)
			{
				yield return new WaitForSeconds(charTime);
			}
		}
		FinishLine();
	}

	private void FinishLine()
	{
		m_TypeCoroutine = null;
		SetText(m_Line);
		// Copied and cleared before running, so _onEnd fires once per line, and a callback that
		// calls Run keeps the new line's _onEnd.
		Action onEnd = m_OnEnd;
		m_OnEnd = null;
		if (onEnd != null)
		{
			onEnd();
		}
		// A snapshot lets waiters register or unregister while being called. Waiters run on every
		// finish, including repeated taps.
		List<Action<object>> waiters = new List<Action<object>>(m_FinishWaiters.Values);
		for (int i = 0; i < waiters.Count; i++)
		{
			waiters[i](m_Line);
		}
	}

	private void SetText(string _text)
	{
		if (m_Text != null)
		{
			m_Text.text = _text;
		}
	}

	/// <summary>
	/// text_config：speed（1文字の秒数）を設定。
	/// </summary>
	public void SetConfigration(Dictionary<string, object> _param)
	{
		object value;
		float speed;
		if (_param != null && _param.TryGetValue("speed", out value) && value != null
			&& float.TryParse(value.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out speed))
		{
			// Not clamped; zero or a negative value makes lines appear at once.
			m_CharTime = speed;
		}
	}

	public void SetName(string _name)
	{
		// Null becomes empty, and an empty name logs lines without a speaker prefix.
		m_Name = _name ?? string.Empty;
		if (m_NameText != null)
		{
			m_NameText.text = m_Name;
		}
	}

	/// <summary>
	/// 次の行で再生するボイス名（ログから聞き直す用）。
	/// </summary>
	public void SetNextVoice(string _voiceName)
	{
		m_NextVoice = _voiceName ?? string.Empty;
	}

	public void TextClear()
	{
		// The name is cleared too, so later lines are logged without a speaker until SetName is
		// called.
		m_Line = string.Empty;
		SetText(string.Empty);
		SetName(string.Empty);
	}

	public void Shake(float _x, float _y, float _time)
	{
		// Falls back to this object's own RectTransform; if there is none the shake is skipped.
		RectTransform target = m_ShakeRoot != null ? m_ShakeRoot : transform as RectTransform;
		if (target != null)
		{
			StartCoroutine(ShakeRun(target, _x, _y, _time));
		}
	}

	private IEnumerator ShakeRun(RectTransform _target, float _x, float _y, float _time)
	{
		// The position is captured when the shake starts and restored when it ends.
		Vector3 basePos = _target.localPosition;
		float elapsed = 0f;
		while (elapsed < _time)
		{
			_target.localPosition = basePos + new Vector3(UnityEngine.Random.Range(-_x, _x), UnityEngine.Random.Range(-_y, _y), 0f);
			elapsed += Time.deltaTime;
			yield return null;
		}
		_target.localPosition = basePos;
	}

	/// <summary>
	/// ログ表示の開閉。開くときはこれまでの行を並べる。
	/// </summary>
	public void LogShow(bool _show)
	{
		if (m_LogText != null && _show)
		{
			// The log text is rebuilt only when opening; closing leaves the old text in place.
			m_LogText.text = string.Join("\n", m_Log.ToArray());
		}
		if (m_LogRoot != null)
		{
			m_LogRoot.SetActive(_show);
		}
	}

	public void TextAreaEnable(bool _enable)
	{
		if (m_TextArea != null)
		{
			m_TextArea.SetActive(_enable);
		}
	}

	/// <summary>
	/// 行の終了通知を受け取る処理を登録し、解除用のIDを返す。
	/// </summary>
	public int RegisterWaitingFinishMessage(Action<object> _callback)
	{
		// Ids start at 1 and only grow, so an id is never handed out twice.
		int id = ++m_NextWaiterId;
		m_FinishWaiters[id] = _callback;
		return id;
	}

	public void DestoryCallback(int _id)
	{
		m_FinishWaiters.Remove(_id);
	}

	/// <summary>
	/// タップ：文字送り中なら全文を出して終了を通知。出し終わっていても待っている側へ通知する。
	/// </summary>
	public override void OnTouchTextEnd()
	{
		base.OnTouchTextEnd();
		if (m_TypeCoroutine != null)
		{
			StopCoroutine(m_TypeCoroutine);
		}
		// Runs even when no typing is in progress: waiters are told again with the current line,
		// while the already cleared _onEnd does not repeat.
		FinishLine();
	}
}
