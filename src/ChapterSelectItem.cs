using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 章項目
/// One chapter of the main story select list: its banner, and a height that grows to make room
/// for the story list (StorySelectGroup) when the chapter is opened.
/// </summary>
public class ChapterSelectItem : MonoBehaviour
{
	private const float ResizeTime = 0.2f;

	[SerializeField]
	private Image m_Banner;

	private float m_BaseHeight = -1f;

	public int pageIndex { get; private set; }

	public int chapterIndex { get; private set; }

	public RectTransform rectTransform { get { return transform as RectTransform; } }

	/// <summary>閉じているときの高さ（最初の高さ）</summary>
	public float baseHeight
	{
		get
		{
			if (m_BaseHeight < 0f)
			{
				m_BaseHeight = rectTransform.sizeDelta.y;
			}
			return m_BaseHeight;
		}
	}

	public ChapterCatalog mainStory { get { return UserSession.instance.mainStories[pageIndex]; } }

	public ChapterCatalog.ChapterInfo chapterData { get { return mainStory.Chapters[chapterIndex]; } }

	public void Init(int _pageIndex, int _chapterIndex, Sprite _banner)
	{
		pageIndex = _pageIndex;
		chapterIndex = _chapterIndex;
		if (m_Banner != null)
		{
			m_Banner.sprite = _banner;
		}
		Resize(baseHeight);
	}

	public void Resize(float _height)
	{
		rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, _height);
	}

	/// <summary>
	/// 高さを _height までイージングで変える。終わるまで待てる。
	/// </summary>
	public YieldInstruction ResizeAnime(float _height, TweenCoroutines.EaseType _ease)
	{
		return StartCoroutine(ResizeRun(_height, TweenCoroutines.GetEaseFunction(_ease)));
	}

	private IEnumerator ResizeRun(float _height, System.Func<float, float> _ease)
	{
		float start = rectTransform.sizeDelta.y;
		float elapsed = 0f;
		while (elapsed < ResizeTime)
		{
			elapsed += Time.deltaTime;
			Resize(Mathf.Lerp(start, _height, _ease(Mathf.Clamp01(elapsed / ResizeTime))));
			yield return null;
		}
		Resize(_height);
	}
}
