/*
 * Builds a vertical list of chapter banners for one main-story page and expands one chapter at a
 * time to hold the shared story-select panel under it. Load should run before Init: it loads a
 * banner sprite for every chapter of every page into the dictionaries that Init reads and
 * OnDestroy releases. Init fills the pooled items for the chosen page, opens one chapter at once
 * without animation, and resets the scroll position. Clicks go through OnClickCapter, which opens
 * a chapter with ShowStoryCoroutine or closes the open one with CloseStory, and m_AnimCoroutine
 * blocks clicks while either animation runs. A per-frame coroutine turns list scrolling off during
 * fast horizontal drags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ChapterSelectGroup : MonoBehaviour {
	[SerializeField]
	[Header("--ボタン管理用")]
	private MenuButtonGroup m_ButtonGroup;

	[SerializeField]
	[Header("--章項目プレハブ")]
	private ChapterSelectItem m_ChapterItemPrefab;

	[SerializeField]
	[Header("--スクロール機能")]
	private ScrollRect m_ScrollRect;

	[SerializeField]
	[Header("--話選択グループ")]
	private StorySelectGroup m_StoryGroup;

	/// <summary>
	/// Compared with the horizontal touch movement of one frame scaled by Time.deltaTime, so it is
	/// a speed per second: 600 at a 1/60 s frame gives a threshold of 10 units of x movement.
	/// </summary>
	[SerializeField]
	[Header("--横スクロールしてる時にリストスクロールを止める速度")]
	private float m_ScrollIgnoreSpeed;


	private ComponentPool<ChapterSelectItem> m_Items;
	private Action<StorySelectItem> m_OnSelectStory;
	private Action<ChapterSelectItem> m_OnSelectChapter;

	/// <summary>
	/// Item the story panel is attached to, or null when no chapter is open.
	/// </summary>
	private ChapterSelectItem m_OpeningItem;
	/// <summary>
	/// Non-null while a show or close animation runs; OnClickCapter ignores clicks until the
	/// coroutine sets it back to null.
	/// </summary>
	private Coroutine m_AnimCoroutine;

	/// <summary>
	/// Both are keyed by ChapterListImage URL and stay null until Load runs, which Load also uses
	/// as its already-loaded check.
	/// </summary>
	private Dictionary<string, Sprite> m_BannerSprites;
	private Dictionary<string, ulong> m_BannerKeys;


	public StorySelectGroup storyGroup {
		get { return m_StoryGroup; }
	}

	public int pageIndex { get; private set; }

	public ChapterCatalog mainStory { get {
			return UserSession.instance.mainStories[pageIndex];
	} }


	//============================================================
	// 初期化
	//============================================================
	void Start() {
		m_ButtonGroup.onClickEvent += OnClickCapter;
		StartCoroutine(ScrollControllCoroutine());

		if (TutorialManager.IsTutorialPending) {
			m_ScrollRect.vertical = false;
		}
	}

	//============================================================
	// 横スクロール中にリストスクロールを止める処理
	//============================================================
	IEnumerator ScrollControllCoroutine() {
		// Without an InputManager instance the coroutine ends and the ScrollRect is never toggled.
		if (!SingletonMonoBehaviour<InputManager>.SharedInstanceSet) {
			yield break;
		}
		// Both positions start equal so the first frame's delta is zero.
		Vector2 prePos = InputManager.GetTouchPos(0);
		Vector2 nowPos = InputManager.GetTouchPos(0);
		while (true) {
			prePos = nowPos;
			nowPos = InputManager.GetTouchPos(0);
			Vector2 touchSpeed = nowPos - prePos;
			if (InputManager.IsTouchDown(0) && Mathf.Abs(touchSpeed.x) > m_ScrollIgnoreSpeed * Time.deltaTime) {
				m_ScrollRect.enabled = false;
			} else {
				m_ScrollRect.enabled = true;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Each stored loader key is released; nothing happens if Load never ran.
	/// </summary>
	void OnDestroy() {
		if (m_BannerKeys == null) {
			return;
		}
		foreach (var bannerKey in m_BannerKeys.Values) {
			SpriteLoader.ReleaseResource(bannerKey);
		}
	}

	//============================================================
	// 押された時の処理
	//============================================================
	private void OnClickCapter(int index) {
		if (m_AnimCoroutine != null) {
			return;
		}

		// Clicking the open chapter closes it and reports null to the chapter callback; any other
		// chapter opens with animation.
		if (m_OpeningItem == m_Items[index]) {
			SoundManager.PlaySE(3u, false);
			CloseStory();
			if (m_OnSelectChapter != null) {
				m_OnSelectChapter(null);
			}
		} else {
			SoundManager.PlaySE(2u, false);
			m_AnimCoroutine = StartCoroutine(ShowStoryCoroutine(m_Items[index]));
		}
	}

	/// <summary>
	/// 選ばれたアイテムに話選択グループを開く
	/// </summary>
	IEnumerator ShowStoryCoroutine(ChapterSelectItem item) {
		RectTransform storyRect = m_StoryGroup.rectTransform;

		ScreenManager.FadeEnabled = true;

		// The old item's shrink is started but not awaited, so it runs alongside the new item's
		// growth.
		if (m_OpeningItem != null) {
			// 開いてる項目を閉じる
			yield return m_StoryGroup.Close();

			m_OpeningItem.ResizeAnime(item.baseHeight, TweenCoroutines.EaseType.OutQuad);
		}

		// The open item and the callback are updated before the expand animation, not after it.
		m_OpeningItem = item;
		if (m_OnSelectChapter != null) {
			m_OnSelectChapter(m_OpeningItem);
		}

		// 選んだ項目を開く
		yield return item.ResizeAnime(item.baseHeight + storyRect.sizeDelta.y, TweenCoroutines.EaseType.OutQuad);

		// The panel is attached only after the item has grown by the panel's height.
		SetStoryGroupRoot(item);
		m_StoryGroup.Open(item, OnClickStory);

		ScreenManager.FadeEnabled = false;

		// Clearing this lets OnClickCapter accept clicks again.
		m_AnimCoroutine = null;
	}

	IEnumerator CloseStoryCoroutine(ChapterSelectItem item) {
		ScreenManager.FadeEnabled = true;
		// 開いてる項目を閉じる
		yield return m_StoryGroup.Close();

		// 開いた分のサイズ戻す
		yield return item.ResizeAnime(item.baseHeight, TweenCoroutines.EaseType.OutQuad);

		ScreenManager.FadeEnabled = false;
		m_AnimCoroutine = null;

	}

	private void SetStoryGroupRoot(ChapterSelectItem item) {
		var rect = m_StoryGroup.rectTransform;
		// worldPositionStays false makes the panel take its local layout inside the item; the
		// width delta is then zeroed while the height is kept.
		rect.SetParent(item.rectTransform, false);
		rect.anchoredPosition = Vector2.zero;

		//Viewで囲えないのでリセットする
		rect.sizeDelta = new Vector2(0, rect.sizeDelta.y);
	}

	/// <summary>
	/// An empty delegate stands in when no story callback was given.
	/// </summary>
	private void OnClickStory(StorySelectItem storyItem) {
		(m_OnSelectStory ?? delegate (StorySelectItem n) { })(storyItem);
	}

	/// <summary>
	/// 事前ロードする
	/// </summary>
	/// <returns>The load.</returns>
	/// <param name="onFinish">On finish.</param>
	public YieldInstruction Load(Action onFinish) {
		// When already loaded this returns null and onFinish is not called.
		if (m_BannerSprites != null) {
			// ロード済み
			return null;
		}

		m_BannerSprites = new Dictionary<string, Sprite>();
		m_BannerKeys = new Dictionary<string, ulong>();
		return StartCoroutine(LoadCoroutine(onFinish));
	}

	IEnumerator LoadCoroutine(Action onFinish) {
		// Counts outstanding loads over all pages; each callback decrements it, and WaitWhile
		// resumes once it reaches zero.
		int wait = 0;
		for (var i = 0; i < UserSession.instance.mainStories.Count; i++) {
			List<StoryChapter> chapters = StoryChapter.FindMainStoryChapters(UserSession.instance.mainStories[i].UnionId);
			wait += chapters.Count;

			for (int j = 0, jMax = chapters.Count; j < jMax; j++) {
				// A local copy per iteration so each callback stores under its own URL.
				string url = chapters[j].ChapterListImage;
				StartCoroutine(SpriteLoader.LoadSpriteByRecord(url, (key, status, tex) => {
					m_BannerSprites[url] = tex;
					m_BannerKeys[url] = key;
					wait--;
				}));
			}
		}
		yield return new WaitWhile(() => wait > 0);

		if (onFinish != null) {
			onFinish();
		}
	}

	//============================================================
	// ユーザーデータにある情報で初期化する
	//============================================================
	#region
	/// <summary>
	/// アイテムを初期化する
	/// </summary>
	/// <param name="_pageIndex"></param>
	/// <param name="onSelectChapter"></param>
	/// <param name="_onSelectStory"></param>
	public void Init(int _pageIndex, Action<ChapterSelectItem> onSelectChapter, Action<StorySelectItem> _onSelectStory) {
		pageIndex = _pageIndex;
		m_OnSelectChapter = onSelectChapter;
		m_OnSelectStory = _onSelectStory;

		if (m_Items == null) {
			// The pool is created only once, sized for the largest chapter count of all pages. Each
			// page reuses it and hides any item past its own chapter count.
			m_Items = new ComponentPool<ChapterSelectItem>(m_ChapterItemPrefab, UserSession.instance.mainStories.Max(s => s.Chapters.Count), m_ScrollRect.content, false);

			m_ButtonGroup.ResetChildReference();
		}

		int lastIndex = 0;
		for (int i = 0; i < m_Items.Count; i++) {
			// Only chapters with at least one stage not in NotOpen are shown; others, and pool
			// items past this page's count, are hidden.
			if (i < mainStory.Chapters.Count && mainStory.Chapters[i].Stages.Count(s => (s.CurrentLock != ChapterCatalog.LockState.NotOpen)) > 0) {
				// The banner comes from the first stage's MainStoryId; a sprite that was not
				// loaded leaves the image null.
				var bannerId = mainStory.Chapters[i].Stages[0].MainStoryId;
				StoryChapter imageData = MasterTable<StoryChapter>.Get(bannerId.ToString());

				Sprite image = null;
				if (m_BannerSprites.ContainsKey(imageData.ChapterListImage)) {
					image = m_BannerSprites[imageData.ChapterListImage];
				}
				m_Items[i].gameObject.SetActive(true);
				m_Items[i].Init(pageIndex, i, image);

				//これ見よがしに開く場所を記録しておくとロードの際に呼ぶときに楽
				lastIndex = i;
				continue;
			}
			m_Items[i].gameObject.SetActive(false);
		}

		// Opens the highest shown index, or 0 if none: with chapters 0 to 2 unlocked and 3 locked,
		// chapter 2 opens.
		ShowStory(lastIndex);

		// 縦スクロールの位置を最初に置いておくことが必要
		StartCoroutine(ResetScrollCoroutine());
	}

	/// <summary>
	/// Waits one frame after Init's activations and resize; 0 is the bottom end of a Unity
	/// ScrollRect.
	/// </summary>
	IEnumerator ResetScrollCoroutine() {
		yield return null;
		m_ScrollRect.verticalNormalizedPosition = 0;
	}
	#endregion

	/// <summary>
	/// 章を閉じる
	/// </summary>
	public void CloseStory() {
		if (m_OpeningItem == null) {
			return;
		}

		// A running show or close is stopped before the close animation starts.
		if (m_AnimCoroutine != null) {
			StopCoroutine(m_AnimCoroutine);
		}

		m_AnimCoroutine = StartCoroutine(CloseStoryCoroutine(m_OpeningItem));
		// Cleared at once, so GetOpeningItem returns null while the close animation still runs.
		m_OpeningItem = null;
	}

	/// <summary>
	/// 指定した章を表示する
	/// </summary>
	private void ShowStory(int index) {
		// Instant version of ShowStoryCoroutine with no animation or click blocking, used by Init.
		SetStoryGroupRoot(m_Items[index]);
		m_StoryGroup.Show(m_Items[index], OnClickStory);
		m_Items[index].Resize(m_Items[index].baseHeight + m_StoryGroup.rectTransform.sizeDelta.y);
		m_OpeningItem = m_Items[index];
		if (m_OnSelectChapter != null) {
			m_OnSelectChapter(m_OpeningItem);
		}
	}

	/// <summary>
	/// 章を隠す
	/// </summary>
	public void HideStory() {
		// Instant counterpart of CloseStory; it neither stops animations nor calls the chapter
		// callback.
		if (m_OpeningItem == null) {
			return;
		}

		m_StoryGroup.Hide();
		m_OpeningItem.Resize(m_OpeningItem.baseHeight);

		m_OpeningItem = null;
	}
	/// <summary>
	/// Returns null when no chapter is open or one is closing.
	/// </summary>
	public ChapterSelectItem GetOpeningItem() {
		return m_OpeningItem;
	}
}
