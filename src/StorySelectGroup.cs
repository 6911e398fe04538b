/*
 * Build reuses a growing pool of item instances. It creates only as many as the chapter's stage
 * count needs, deactivates the extras and re-initialises the active ones with their index. Show
 * makes the group visible at once. Open and Close run a 0.2-second alpha fade and return its
 * coroutine so callers can yield on it, and Close deactivates the group when its fade ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 話選択グループ
/// The story list of an opened chapter: one StorySelectItem per stage of the chapter, shown under
/// the chapter item (Show at once, Open/Close with a fade).
/// </summary>
public class StorySelectGroup : MonoBehaviour
{
	/// <summary>
	/// Length of both Open and Close fades, in seconds.
	/// </summary>
	private const float FadeTime = 0.2f;

	[SerializeField]
	private StorySelectItem m_ItemPrefab;
	[SerializeField]
	private Transform m_ItemRoot;
	[SerializeField]
	private CanvasGroup m_CanvasGroup;

	/// <summary>
	/// Pool of item instances; it only grows, and surplus items are hidden rather than destroyed.
	/// </summary>
	private readonly List<StorySelectItem> m_Items = new List<StorySelectItem>();

	public RectTransform rectTransform { get { return transform as RectTransform; } }

	public List<StorySelectItem> Items { get { return m_Items; } }

	/// <summary>
	/// 章の話を並べてその場で表示。
	/// </summary>
	public void Show(ChapterSelectItem _chapter, Action<StorySelectItem> _onClick)
	{
		Build(_chapter, _onClick);
		gameObject.SetActive(true);
		SetAlpha(1f);
	}

	/// <summary>
	/// 章の話を並べてフェードイン。
	/// </summary>
	public YieldInstruction Open(ChapterSelectItem _chapter, Action<StorySelectItem> _onClick)
	{
		Build(_chapter, _onClick);
		gameObject.SetActive(true);
		// Always fades from 0, whatever the current alpha is.
		return StartCoroutine(Fade(0f, 1f, false));
	}

	/// <summary>
	/// フェードアウトして隠す。
	/// </summary>
	public YieldInstruction Close()
	{
		if (!gameObject.activeInHierarchy)
		{
			// Returns null on an inactive object, where no coroutine can start; a caller yielding
			// it waits one frame.
			return null;
		}
		return StartCoroutine(Fade(1f, 0f, true));
	}

	public void Hide()
	{
		SetAlpha(0f);
		gameObject.SetActive(false);
	}

	private void Build(ChapterSelectItem _chapter, Action<StorySelectItem> _onClick)
	{
		// Example: 3 stages with 5 pooled items shows items 0 to 2 and hides items 3 and 4.
		int count = _chapter.chapterData.Stages.Count;
		Transform root = m_ItemRoot != null ? m_ItemRoot : transform;
		while (m_Items.Count < count)
		{
			StorySelectItem item = Instantiate(m_ItemPrefab);
			item.transform.SetParent(root, false);
			m_Items.Add(item);
		}
		for (int i = 0; i < m_Items.Count; i++)
		{
			bool used = i < count;
			m_Items[i].gameObject.SetActive(used);
			if (used)
			{
				m_Items[i].Init(_chapter, i, _onClick);
			}
		}
	}

	private IEnumerator Fade(float _from, float _to, bool _hideAtEnd)
	{
		float elapsed = 0f;
		while (elapsed < FadeTime)
		{
			elapsed += Time.deltaTime;
			// Mathf.Lerp clamps the ratio, and the final SetAlpha lands exactly on the target.
			SetAlpha(Mathf.Lerp(_from, _to, elapsed / FadeTime));
			yield return null;
		}
		SetAlpha(_to);
		if (_hideAtEnd)
		{
			gameObject.SetActive(false);
		}
	}

	private void SetAlpha(float _alpha)
	{
		if (m_CanvasGroup != null)
		{
			m_CanvasGroup.alpha = _alpha;
		}
	}
}
