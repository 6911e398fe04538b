/*
 * Shows a download screen: a looping tips carousel, a percentage and gauge for progress, and an
 * animated loading label, then reloads master data, texts and music once the download ends. Init
 * must run to completion before StartDL, since InitCoroutine creates the downloader, picks the
 * content mode, loads the sprites and builds the item pool that the paging methods use. Downloader
 * callbacks drive SetProgress, and a finished download runs ReloadData, which calls the completion
 * callback. Update advances the carousel on a timer that page changes re-arm, and the static
 * instance lets IsShowing be asked without a reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class DownloadMenu : MonoBehaviour
{
	/// <summary>
	/// Chara and Hint are the only modes that get a prefab and sprites; Random is resolved in
	/// InitCoroutine to one of those two.
	/// </summary>
	public enum ContentMode
	{
		None,
		Chara = 1,
		Hint,
		Random,
		Length
	}

	[SerializeField]
	[Header("--DL進捗表記")]
	private Text m_DLPercentage;

	[SerializeField]
	[Header("--DL進捗ゲージ")]
	private UIGauge m_DLGauge;

	[Header("--DL中テキスト")]
	[SerializeField]
	private Text m_LoadingText;

	[Header("--キャラ紹介のチップスプレハブ")]
	[SerializeField]
	private TipsPageItem m_CharaTipsPrefab;

	[Header("--ヒント紹介のチップスプレハブ")]
	[SerializeField]
	private TipsPageItem m_HintTipsPrefab;

	[Header("--チップスページの親")]
	[SerializeField]
	private PagingGrid m_TipsPage;

	[SerializeField]
	[Header("--ルートオブジェ")]
	private GameObject m_Root;

	private List<TipsData> m_TipsDataList;

	private ComponentPool<TipsPageItem> m_TipsItemPool;

	private int m_CurrentTipsIndex;

	/// <summary>
	/// Sprites keyed by CharaId in Chara mode, or by HintSpriteId in Hint mode, which SetupTipsItem
	/// reads back.
	/// </summary>
	private Dictionary<uint, Sprite> m_SpriteCache = new Dictionary<uint, Sprite>();

	/// <summary>
	/// Resource ids for every loaded sprite, released in OnDestroy.
	/// </summary>
	private Dictionary<uint, ulong> m_ResourceIds = new Dictionary<uint, ulong>();

	private ContentMode m_ContentMode;

	private ResourceDownloader m_Downloader;

	private DownloadManifest m_Manifest;

	private Action m_OnComplete;

	private bool m_IsShowing = true;

	private float m_AutoScrollTimer;

	public const string BUSHO_INTRODUCTION_FORMAT = "busho_{0}_introduction";

	public const string HINT_FORMAT = "hint_{0}";

	private const float AutoScrollInterval = 15f;

	private const uint HintSpriteId = 9001u;

	private static DownloadMenu s_Instance = null;

	public static bool HasInstance
	{
		get
		{
			return s_Instance != null;
		}
	}

	/// <summary>
	/// Looks up the sprite by key, so the sprite for that key must already be in the cache from
	/// LoadSprites.
	/// </summary>
	private void SetupTipsItem(TipsPageItem item, TipsData data)
	{
		item.Init(data);
		if (m_ContentMode == ContentMode.Chara)
		{
			item.SetCharaImage(m_SpriteCache[data.CharaId]);
		}
		else if (m_ContentMode == ContentMode.Hint)
		{
			item.SetCharaImage(m_SpriteCache[HintSpriteId]);
		}
	}

	public void SetDispEnable(bool enable)
	{
		m_Root.SetActive(enable);
	}

	/// <summary>
	/// Runs after any download result, successful or not. It shows 100%, restores the system sleep
	/// setting (-2), reinstalls music and reloads master data and texts, waiting on each in turn
	/// before invoking the completion callback.
	/// </summary>
	private IEnumerator ReloadData()
	{
		SetProgress(1f);
		m_IsShowing = false;
		Screen.sleepTimeout = -2;
		SoundManager.UninstallMusic();
		SoundManager.InstallMusic(false);
		MasterLoadManager.DataAllRelease();
		MasterLoadManager.DataAllLoad();
		yield return new WaitUntil(MasterLoadManager.IsDataLoadComplete);
		TextLocalizer.ReleaseTexts();
		TextLocalizer.LoadTexts();
		yield return new WaitUntil(TextLocalizer.IsTextLoadComplete);
		yield return new WaitForSeconds(1f);
		Action onComplete = m_OnComplete;
		if (onComplete != null)
		{
			onComplete();
		}
	}

	public void ResetAutoScroll()
	{
		m_AutoScrollTimer = AutoScrollInterval;
	}

	/// <summary>
	/// Returns the coroutine so callers can yield until the tips are ready and onFinish has run.
	/// </summary>
	public YieldInstruction Init(DownloadManifest source, Action onComplete, Action onFinish = null, ContentMode category = ContentMode.Random)
	{
		return StartCoroutine(InitCoroutine(source, onComplete, onFinish, category));
	}

	public YieldInstruction Init(Action onComplete, Action onFinish = null, ContentMode category = ContentMode.Random)
	{
		return StartCoroutine(InitCoroutine(null, onComplete, onFinish, category));
	}

	private void CreateTipsPool()
	{
		TipsPageItem tipsPageItem = null;
		switch (m_ContentMode)
		{
		case ContentMode.Chara:
			tipsPageItem = m_CharaTipsPrefab;
			break;
		case ContentMode.Hint:
			tipsPageItem = m_HintTipsPrefab;
			break;
		}
		// Only two items are pooled; the carousel reuses them by refilling whichever one sits at
		// the grid's current page.
		m_TipsItemPool = new ComponentPool<TipsPageItem>(tipsPageItem, 2, m_TipsPage.transform, false);
	}

	/// <summary>
	/// The tips master table is loaded only if it is not ready already, and the coroutine waits for
	/// it before reading tips.
	/// </summary>
	private IEnumerator InitCoroutine(DownloadManifest source, Action onComplete, Action onFinish, ContentMode category)
	{
		m_OnComplete = onComplete;
		m_Manifest = source;
		if (!MasterTable<TipsData>.KPGCOJNPAJD())
		{
			MasterTable<TipsData>.LFIGBJINFNG(MasterLoadManager.MasterKind.eDlTxt, "mst_dl_txt", false, null);
		}
		yield return new WaitUntil(MasterTable<TipsData>.KPGCOJNPAJD);
		m_Downloader = new ResourceDownloader();
		m_DLGauge.Amount = 1f;
		CommonUI.Hide();
		// Range with int bounds excludes the maximum, so Random becomes 1 (Chara) or 2 (Hint).
		m_ContentMode = ((category == ContentMode.Random) ? ((ContentMode)UnityEngine.Random.Range(1, 3)) : category);
		m_TipsDataList = TipsData.PAGOPAJBNNL((int)m_ContentMode, true);
		yield return StartCoroutine(LoadSprites());
		CreateTipsPool();
		// Opens on a random tip, so SetPage needs the pool that CreateTipsPool has just built.
		SetPage(UnityEngine.Random.Range(0, m_TipsDataList.Count));
		m_TipsPage.PageChanged += OnPageChanged;
		SetProgress(0f);
		ResetAutoScroll();
		yield return new WaitForSeconds(0.5f);
		Action finish = onFinish;
		if (finish != null)
		{
			finish();
		}
	}

	private IEnumerator LoadSprites()
	{
		if (m_ContentMode == ContentMode.Chara)
		{
			// Counts sprite loads that are still in flight. Each callback decrements it after
			// caching the sprite and its resource id.
			int remaining = 0;
			List<TipsData> shuffledTips = new List<TipsData>();
			int randomIndex = 0;
			// Moves ten random tips into a new list, so the carousel in Chara mode cycles through
			// those ten.
			for (int i = 0; i < 10; i++)
			{
				randomIndex = UnityEngine.Random.Range(0, m_TipsDataList.Count);
				shuffledTips.Add(m_TipsDataList[randomIndex]);
				m_TipsDataList.RemoveAt(randomIndex);
			}
			m_TipsDataList = shuffledTips;
			m_TipsDataList.OrderBy(data => data.CharaId);
			for (int j = 0; j < m_TipsDataList.Count; j++)
			{
				uint spriteKey = m_TipsDataList[j].CharaId;
				remaining++;
				StartCoroutine(SpriteLoader.LoadSpriteFromSheet(spriteKey, (resourceId, handle, sprite) =>
				{
					m_SpriteCache[spriteKey] = sprite;
					m_ResourceIds[spriteKey] = resourceId;
					remaining--;
				}));
				// Loads run in pairs: after the second starts, the loop waits for both callbacks,
				// unloads unused assets and pauses 0.2 s before starting more.
				if (remaining >= 2)
				{
					yield return new WaitWhile(() => remaining > 0);
					Resources.UnloadUnusedAssets();
					yield return new WaitForSeconds(0.2f);
				}
			}
		}
		else if (m_ContentMode == ContentMode.Hint)
		{
			yield return StartCoroutine(SpriteLoader.LoadSpriteFromSheet(HintSpriteId, (resourceId, handle, sprite) =>
			{
				m_SpriteCache[HintSpriteId] = sprite;
				m_ResourceIds[HintSpriteId] = resourceId;
			}));
		}
	}

	public void StartDL(ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		// -1 keeps the screen awake while downloading.
		Screen.sleepTimeout = -1;
		if (m_Manifest == null)
		{
			// With no manifest, event download is used; otherwise the manifest's files are
			// fetched.
			m_Downloader.StartEventDownload(OnDownloadFinished, OnDownloadProgress, mode);
		}
		else
		{
			m_Downloader.StartFileDownload(m_Manifest, OnDownloadFinished, OnDownloadProgress, mode);
		}
		StartCoroutine(LoadingTextAnimation());
	}

	private void OnDownloadFinished(bool result)
	{
		StartCoroutine(ReloadData());
	}

	private void SetProgress(float progress)
	{
		// Truncates, so 0.456 shows as "45%" while the gauge gets the exact value.
		int num = (int)(progress * 100f);
		m_DLPercentage.text = string.Format("{0}%", num);
		m_DLGauge.Amount = progress;
	}

	private void OnDownloadProgress(float progress)
	{
		SetProgress(progress);
	}

	private void OnPageChanged()
	{
		ResetAutoScroll();
		if (m_IsShowing)
		{
			SoundManager.PlaySE(4u, false);
		}
	}

	/// <summary>
	/// Cycles the label through one, two and three dots, one per second, until the component stops
	/// its coroutines or is destroyed.
	/// </summary>
	private IEnumerator LoadingTextAnimation()
	{
		while (true)
		{
			m_LoadingText.text = "データダウンロード中";
			for (int i = 0; i < 3; i++)
			{
				m_LoadingText.text += ".";
				yield return new WaitForSeconds(1f);
			}
		}
	}

	/// <summary>
	/// Reports true when no menu exists, so callers treat that case as showing.
	/// </summary>
	public static bool IsShowing()
	{
		if (!HasInstance)
		{
			return true;
		}
		return s_Instance.m_IsShowing;
	}

	public void Show()
	{
		m_IsShowing = true;
		m_Root.transform.localPosition = new Vector3(0f, 0f, 0f);
		SoundManager.PlayBGM(GameConfig.SceneId.MainMenu);
		Screen.sleepTimeout = -1;
	}

	public void Hide()
	{
		m_IsShowing = false;
		// Moves the root 5000 units up instead of deactivating it, so coroutines and Update keep
		// running.
		m_Root.transform.localPosition = new Vector3(0f, 5000f, 0f);
	}

	private void Awake()
	{
		s_Instance = this;
	}

	/// <summary>
	/// After 15 s without a reset the carousel advances one page. The timer then stays at or below
	/// zero until ResetAutoScroll is called again.
	/// </summary>
	private void Update()
	{
		if (m_AutoScrollTimer > 0f)
		{
			m_AutoScrollTimer -= Time.deltaTime;
			if (m_AutoScrollTimer <= 0f)
			{
				ShiftPage(1);
			}
		}
	}

	/// <summary>
	/// Releases every sprite resource recorded during loading and clears the static instance.
	/// </summary>
	private void OnDestroy()
	{
		foreach (ulong value in m_ResourceIds.Values)
		{
			SpriteLoader.ReleaseResource(value);
		}
		s_Instance = null;
	}

	public void ShiftPage(int direction)
	{
		if (!m_TipsPage.IsMoving)
		{
			direction = (int)Mathf.Sign(direction);
			// Wraps the tip index: with 10 tips, index 9 plus 1 becomes 0, and index 0 minus 1
			// becomes 9. Sign maps any step to ±1, and zero to 1.
			m_CurrentTipsIndex = (int)Mathf.Repeat(m_CurrentTipsIndex + direction, m_TipsDataList.Count);
			m_TipsPage.ShiftPage(direction);
			SetupTipsItem(m_TipsItemPool[m_TipsPage.CurrentPage], m_TipsDataList[m_CurrentTipsIndex]);
		}
	}

	/// <summary>
	/// Keeps the grid on its current page and only refills that item, so index must lie within the
	/// tips list.
	/// </summary>
	public void SetPage(int index)
	{
		if (!m_TipsPage.IsMoving)
		{
			m_CurrentTipsIndex = index;
			m_TipsPage.SetPage(m_TipsPage.CurrentPage);
			SetupTipsItem(m_TipsItemPool[m_TipsPage.CurrentPage], m_TipsDataList[m_CurrentTipsIndex]);
		}
	}
}
