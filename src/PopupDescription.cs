/*
 * Shows a paged description popup. Open stores a title and an array of pages, then Refresh redraws
 * the title with a page counter, shows either the current page's text or a shared static sprite
 * when the page equals the image marker, and rebinds the OK button. OnClickShiftPage moves the
 * page index and redraws, while OnClickOK runs any close callback and closes. The sprite is loaded
 * in Awake through a coroutine on ResourceManager and released in cb_close after closing.
 */
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// ポップアップ説明
/// </summary>
public class PopupDescription : PopupBase
{
	// ページ数文字列
	readonly static string PAGE_STNUM = "({0}/{1})";
	// 画像表示の時に渡される定義文字列
	readonly static string SHOW_IMAGE = "[Show_Image]";
	// 説明テキスト画像の標準サイズ
	readonly static Vector2 DEFAULT_IMAGE_SIZE = new Vector2(1056f, 624f);
	// 前回のロード画像ID
	static ulong s_loadImageID = 0;

    // タイトルテキスト
    [SerializeField, Header("タイトル")]
    private Text m_TitleText;
    // 表示画像
    [SerializeField, Header("表示画像")]
    private Image m_Sprite;
    // 表示テキスト
    [SerializeField, Header("表示テキスト")]
    private Text m_Message;
    // 戻るボタン
    [SerializeField, Header("戻るボタン")]
    private Button m_BackButton;
    // OK・次へボタン
    [SerializeField, Header("OK・次へボタン")]
    private Button m_OKButton;
    // OK・次へボタンテキスト
    [SerializeField, Header("OK・次へボタン")]
    private Text m_OKButtonText;
	// 現在のページ数
	private int m_currentPage;
	// タイトル文字列
	private string m_Title;
	// 表示文字列配列
	private string[] m_MessageArray;
	// 閉じるコールバック
	private Action m_onClickClose;
	// 表示画像
	private static Sprite s_Image;
	/// <summary>
	/// Clears the shared sprite and releases it by its stored load ID, so a later Awake loads it
	/// again.
	/// </summary>
	static void cb_close(PopupBase popup)
	{
		s_Image = null;
		SpriteLoader.ReleaseResource(s_loadImageID);
	}

	/// <summary>
	/// OKボタンを押した時に呼ばれる
	/// </summary>
	public void OnClickOK()
    {
        // The click is ignored while IsInteractive is true or a screen fade is running.
        if (IsInteractive || ScreenManager.FadeEnabled)
            return;

        SoundManager.PlaySE(2, false);

		// 閉じるボタンを押した時の処理があるなら呼ぶ
		if (m_onClickClose != null)
		{
			m_onClickClose();
			m_onClickClose = null;
		}

		Close();
    }

	// 次の項目へ進むか終了する
	public void OnClickShiftPage(int pageCount)
    {
        if (IsInteractive || ScreenManager.FadeEnabled)
            return;

		// A forward step of one plays sound 1; any other step, such as -1 for back, plays sound 3.
		SoundManager.PlaySE(pageCount == 1 ? 1u : 3u, false);

		// Example: on page 0 of 3, a step of 1 gives index 1, and Refresh adds "(2/3)" to the
		// title.
		m_currentPage += pageCount;
		Refresh();
	}
	void Awake()
	{
		// Loading starts only when no sprite is cached; the callback keeps the sprite and its ID
		// for release.
		if (s_Image == null)
		{
			SingletonMonoBehaviour<ResourceManager>.Instance
				.StartCoroutine(SpriteLoader.LoadSpriteByUrlText("tul_pop_1", (id, path, resource) =>
				{
					s_Image = resource;
					s_loadImageID = id;
				}));
		}
	}

	public void Open(string title, System.Action onClickOK, params string[] description)
	{
		m_Title = title;
        // onClickOK runs whenever the popup starts closing, not only when OK is pressed.
        Closing += (c) =>
        {
            if (onClickOK != null) { onClickOK(); }
        };
		m_MessageArray = description;
		m_currentPage = 0;

		Refresh();

		if (CollectionUtil.IsNullOrEmpty(m_MessageArray) == false
		&& m_MessageArray.Contains(SHOW_IMAGE))
		{
			WindowSize = DEFAULT_IMAGE_SIZE;
		}

		// Back action: it steps back when the back button is visible, or closes a single-page
		// popup; on the first of several pages it does nothing.
		base.Open(string.Empty, () => {
			if (m_BackButton.IsActive())
			{
				OnClickShiftPage(-1);
			}
			else if (m_MessageArray.Length <= 1)
			{
				OnClickOK();
			}
		});
	}
	private void Refresh()
	{
		m_TitleText.text = m_Title;
		if (m_MessageArray.Length > 1)
		{
			m_TitleText.text += string.Format(PAGE_STNUM, m_currentPage + 1, m_MessageArray.Length);
		}
		if (m_MessageArray.Length > 0 && m_MessageArray[m_currentPage] == SHOW_IMAGE)
		{
			// If the sprite has not finished loading, the Image keeps its current sprite.
			if (s_Image != null)
			{
				m_Sprite.sprite = s_Image;
			}
			m_Sprite.enabled = true;
			m_Message.enabled = false;
			m_Message.text = string.Empty;

            Closed += cb_close;
        }
		else
		{
			m_Sprite.enabled = false;
			m_Message.enabled = true;
			// An empty array shows an empty message.
			m_Message.text = m_MessageArray.Length > m_currentPage ? m_MessageArray[m_currentPage] : string.Empty;
		}
		m_BackButton.gameObject.SetActive(m_currentPage > 0 && m_MessageArray.Length > 1);
		m_OKButton.onClick.RemoveAllListeners();
		// With one page the button confirms and closes; on the last of several pages it closes;
		// otherwise it advances one page.
		if (m_MessageArray.Length <= 1)
		{
			m_OKButton.onClick.AddListener(() => { OnClickOK(); });
            m_OKButtonText.text = TextLocalizer.GetText("common_conf", string.Empty);
        }
		else if (m_currentPage + 1 >= m_MessageArray.Length)
		{
			m_OKButton.onClick.AddListener(() => { OnClickOK(); });
            m_OKButtonText.text = TextLocalizer.GetText("common_decision", string.Empty);
        }
		else
		{
			m_OKButton.onClick.AddListener(() => { OnClickShiftPage(1); });
            m_OKButtonText.text = TextLocalizer.GetText("common_next", string.Empty);
        }
	}
}
