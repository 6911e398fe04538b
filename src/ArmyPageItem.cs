/*
 * A Unity UI page for one army in story selection: it preloads chapter background sprites for
 * every union, shows the army name, crest and underline color for its page index, and drives a
 * chapter group whose chapter changes cross-fade the background and summary. OnUpdateChapter reads
 * m_BGSprites directly, so Load must finish first. ScrollPage fades the page out, reparents and
 * rebuilds it for a new index, then fades it back in. OnDestroy releases every key recorded during
 * loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 軍 物語選択のページアイテムクラス
/// </summary>
public class ArmyPageItem : MonoBehaviour
{
	/// <summary>
	/// Background key used when a chapter has no background name or no chapter is given.
	/// </summary>
	private const string DEFAULT_BG_NAME = "st_a_00001";
	[SerializeField] [Header("--CanvasGroup")]  			private CanvasGroup 		m_CanvasGroup;
	[SerializeField] [Header("--章選択グループ")] 		private ChapterSelectGroup	m_ChapterGroup;
	[SerializeField] [Header("--軍名")] 				private Text 				m_ArmyName;
	[SerializeField] [Header("--家紋画像")]				private Image 				m_FamilyCrest;
	[SerializeField] [Header("--軍名ライン画像")] 		private Image 				m_NameUnderLine;
	[SerializeField] [Header("--章背景画像")] 			private UICrossFade			m_ChapterImage;
	[SerializeField] [Header("--章あらすじテキスト")] 	private Text 				m_ChapterSummary;
	[SerializeField] [Header("--家紋アトラス")] 		private UnityUIAtlas 		m_CrestAtlas;

	/// <summary>
	/// ページ番号
	/// </summary>
	public int pageIndex
	{
        get; private set;
    }

	/// <summary>
	/// チャプターグループ
	/// </summary>
	public ChapterSelectGroup chapterGroup
	{
		get { return m_ChapterGroup; }
	}

	/// <summary>
	/// アルファ値
	/// </summary>
	private float alpha 
	{ 
		get { return m_CanvasGroup.alpha; }
		set { m_CanvasGroup.alpha = value; }
	}

	// ストーリー決定時呼び出すコールバック
	private System.Action<StorySelectItem> m_OnClickStory;

	// スクロール演出用コルーチンプロパティ
    private Coroutine m_ScrollEffectCoroutine;
    /// <summary>
    /// True while a page switch runs; the coroutine clears the field at its end.
    /// </summary>
    public bool isScrollEffecting { get { return m_ScrollEffectCoroutine != null; } }

    // 背景画像格納用辞書
    private Dictionary<string, Sprite> m_BGSprites;
    //テクスチャキー格納用辞書
    private Dictionary<string, ulong> m_BGKeys;

    /// <summary>
    /// オブジェクトがシーンから消去されるとき発動するコールバック
    /// </summary>
    void OnDestroy()
    {
		// Load never ran, so no resource keys were taken.
		if (m_BGKeys == null) return;
		//アンロード
    	foreach (var _key in m_BGKeys.Values) SpriteLoader.ReleaseResource(_key);
    }
	/// <summary>
	/// ページ切り替え演出
	/// </summary>
	private IEnumerator ScrollEffectCoroutine(Transform pageRoot)
	{
		// Each fade half lasts 0.1 s; at 60 fps (deltaTime about 0.0167) that is about six frames,
		// and kT = 0.05 gives alpha 0.5.
		const float kTime = 0.1f;

		#region フェードアウト演出
		var kT = 0.0f;
		while (kT < kTime)
		{
			kT += Time.deltaTime;
			alpha = 1.0f - Mathf.Clamp(kT / kTime, 0.0f, 1f);
			yield return null;
		}
		#endregion

		// Content is swapped only after fade-out, while the page is transparent.
		m_ChapterGroup.HideStory ();
		transform.SetParent (pageRoot, false);
		SetPageState(pageIndex);

		#region フェードイン演出
		kT = 0.0f;
		while (kT < kTime)
		{
			kT += Time.deltaTime;
			alpha = Mathf.Clamp(kT / kTime, 0.0f, 1f);
			yield return null;
		}
		#endregion
		// Lets isScrollEffecting report false once both fades have finished.
		m_ScrollEffectCoroutine = null;
	}

	/// <summary>
	/// 章が更新されたとき呼び出される
	/// </summary>
	private void OnUpdateChapter(ChapterSelectItem item)
	{
		Sprite sprite = null;
		if (item != null)
		{
			// The chapter master is looked up by the first stage's main story id as a string, so
			// the chapter must hold at least one stage.
			uint crestKype = item.chapterData.Stages [0].MainStoryId;
			var mst_chapter = MasterTable<StoryChapter>.Find(crestKype.ToString ());
			// An empty name falls back to the default; any other name must have been loaded by
			// Load, or the indexer throws.
			sprite = string.IsNullOrEmpty (mst_chapter.ChapterBackgroundImage) ? m_BGSprites[DEFAULT_BG_NAME] : m_BGSprites[mst_chapter.ChapterBackgroundImage];
			m_ChapterSummary.text = mst_chapter.ChapterDesc;
		}
		else
		{
			sprite = m_BGSprites[DEFAULT_BG_NAME];
		}
		m_ChapterImage.CrossFade (sprite, 0.15f, null);
	}

	/// <summary>
	/// ページの状態をセットする
	/// </summary>
	private void SetPageState(int _pageIndex)
	{
		// 章の状態もデータから取得する仕様に変更
		m_ChapterGroup.Init (_pageIndex, OnUpdateChapter, m_OnClickStory);

		// Label keys are 1-based, so page 0 reads "common_union_1"; the crest id uses the same +1,
		// while MainColor is indexed from 0.
		var unionLabel = TextLocalizer.GetText (
			TextCategory.Menu,
			string.Format("common_union_{0}", _pageIndex + 1),
			string.Empty
		);
		unionLabel += string.Format("<size=42>{0}</size>",TextLocalizer.GetText (TextCategory.Menu, "common_army", string.Empty));
		// 軍名変更
		m_ArmyName.text = unionLabel;

		// 家紋画像変更
		m_FamilyCrest.sprite = UserSession.GetCrestSprite (m_CrestAtlas, (uint)(_pageIndex + 1));

		// 軍名ライン変更
		m_NameUnderLine.color = UserSession.MainColor [_pageIndex];
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void Init(int _pageIndex, System.Action<StorySelectItem> onClickStory)
	{
		pageIndex = _pageIndex;
		m_OnClickStory = onClickStory;
		SetPageState(pageIndex);
	}

	/// <summary>
	/// 各軍画像を読み込む
	/// </summary>
	public CustomYieldInstruction Load()
	{
		// A repeat call returns null, which a caller's yield treats as a one-frame wait.
		if (m_BGSprites != null) return null;

		// 背景画像読み込み開始
        m_BGSprites = new Dictionary<string, Sprite>();
        m_BGKeys = new Dictionary<string, ulong>();

        // Counts outstanding load callbacks; each finished callback decrements it.
        int requestCount = 0;
		for (int i = 0; i < UserSession.mst_union_map.unions.Count; i++)
        {
			var mst_chapters = StoryChapter.FindMainStoryChapters (UserSession.mst_union_map.unions [i].id);
			requestCount += mst_chapters.Count;
            for (int j = 0; j < mst_chapters.Count; j++)
            {
				var bgImageName = mst_chapters[j].ChapterBackgroundImage;
				// bgImageName is declared inside the loop, so each callback writes its own name;
				// chapters sharing a name map to one entry, and the last callback wins.
				StartCoroutine(SpriteLoader.LoadSpriteByEntry(bgImageName, (ulong resourceKey, ResourceHandle state, Sprite sprite) =>
				{
					//--辞書にSprite格納--
					m_BGSprites[bgImageName] = sprite;
					m_BGKeys[bgImageName] = resourceKey;
					requestCount--;
				}));
            }
        }
		// One extra count for the chapter group, so the wait also covers its load, even when there
		// are no chapters.
		requestCount++;//ChapterSelectItem.Load分
		chapterGroup.Load(() =>
		{
				requestCount--;
		});
		// WaitWhile is polled each frame until every sprite and the chapter group have called
		// back.
		return new WaitWhile(() => requestCount > 0);
	}
		
	/// <summary>
	/// ページをスクロールする
	/// </summary>
	public void ScrollPage(int _pageIndex, Transform pageRoot)
	{
		// Set before the coroutine starts, because SetPageState reads it after the fade-out.
		pageIndex = _pageIndex;

		// A switch in progress is cut off, and the new run starts again from fade-out.
		if (m_ScrollEffectCoroutine != null) {
			StopCoroutine (m_ScrollEffectCoroutine);
		}
		m_ScrollEffectCoroutine = StartCoroutine (ScrollEffectCoroutine (pageRoot));
	}

	/// <summary>
	/// 表示情報を更新する
	/// </summary>
	public void UpdatePage()
	{
		// Refreshes only the chapter group; the name, crest and color stay as they are.
		m_ChapterGroup.Init (pageIndex, OnUpdateChapter, m_OnClickStory);
	}
}
