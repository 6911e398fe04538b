/// <summary>
/// Shows a news popup that fetches the player's notice list from the server, filters it by category
/// tab and opens a chosen notice in a built-in webview. Init sends the request, and its callback
/// runs SetupList to fill the scroll list and hook item clicks. The tab handlers refilter the same
/// cached list. While m_IsWebviewOpen is true, the scroll view is hidden and the close button
/// closes the article rather than the popup.
/// </summary>
public class PopupNews : PopupBase
{
	private const string NewsTitleKey = "option_news_title";

	[UnityEngine.SerializeField]
	private UnityEngine.GameObject m_NewsItem;

	[UnityEngine.SerializeField]
	private ItemListCreator m_NewsItemListCreator;

	[UnityEngine.SerializeField]
	private MenuButtonGroup m_ScrollListBtnGroup;

	[UnityEngine.SerializeField]
	private UnityEngine.GameObject m_Scrollview;

	[UnityEngine.SerializeField]
	private UtilImageOnOff[] m_CategoryBtImg;

	[UnityEngine.SerializeField]
	private UtilImageOnOff m_CloseBtImg;

	[UnityEngine.SerializeField]
	private UnityEngine.Transform m_TopLeftTrans;

	[UnityEngine.SerializeField]
	private UnityEngine.Transform m_BottomRightTrans;

	[UnityEngine.SerializeField]
	private UtilScrollRectSe m_ScrollSe;

	[UnityEngine.SerializeField]
	private UnityEngine.GameObject m_EmptyLblObj;

	private InfoListModel m_InfoList;

	/// <summary>
	/// Holds the subset currently shown; item creation and clicks index into it by position, so it
	/// must match what the list creator was last given.
	/// </summary>
	private System.Collections.Generic.List<InfoRecord> m_NewsList;

	private PopupNews.NewsTab m_CurrentTab;

	private bool m_IsWebviewOpen;

	public override void Init()
	{
		this.m_CurrentTab = PopupNews.NewsTab.All;
		this.m_IsWebviewOpen = false;
		System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
		hashtable["userID"] = UserSession.CurrentSession;
		// ShowNewsList reads m_InfoList, so the tab handlers rely on this callback having run.
		Api.Request("common/infolist", hashtable, delegate(object response)
		{
			this.m_InfoList = new InfoListModel(response);
			this.SetupList();
		}, null, true);
	}

	public void Open()
	{
		Open(TextLocalizer.GetText(NewsTitleKey, string.Empty), new System.Action(this.OnClose));
	}

	public void OnClose()
	{
		SoundManager.PlaySE(3u, false);
		// A close while an article is open returns to the list; only a second close dismisses the
		// popup.
		if (this.m_IsWebviewOpen)
		{
			this.CloseWebview();
		}
		else
		{
			this.m_ScrollSe.SeAllowed = false;
			this.Close();
		}
	}

	public void OnAllNewsCategory()
	{
		SoundManager.PlaySE(8u, false);
		this.CloseWebview();
		this.m_CurrentTab = PopupNews.NewsTab.All;
		this.SelectCategoryButton((int)this.m_CurrentTab);
		this.ShowNewsList(GameConfig.NoticeType.Normal);
	}

	public void OnEventNewsCategory()
	{
		SoundManager.PlaySE(8u, false);
		this.CloseWebview();
		this.m_CurrentTab = PopupNews.NewsTab.Event;
		this.SelectCategoryButton((int)this.m_CurrentTab);
		this.ShowNewsList(GameConfig.NoticeType.Event);
	}

	public void OnBugNewsCategory()
	{
		SoundManager.PlaySE(8u, false);
		this.CloseWebview();
		this.m_CurrentTab = PopupNews.NewsTab.Bug;
		this.SelectCategoryButton((int)this.m_CurrentTab);
		this.ShowNewsList(GameConfig.NoticeType.Bug);
	}

	private void SetupList()
	{
		this.ShowNewsList(GameConfig.NoticeType.Normal);
		// Subscribed here rather than in ShowNewsList, so switching tabs adds no extra handlers.
		this.m_ScrollListBtnGroup.onClickEvent += new System.Action<int>(this.OnNewsItemClick);
	}

	private void ShowNewsList(GameConfig.NoticeType type)
	{
		// Normal acts as "all" and takes the whole list unfiltered; other types keep records whose
		// InfoType equals the enum's numeric value.
		if (type == GameConfig.NoticeType.Normal)
		{
			this.m_NewsList = this.m_InfoList.Items;
		}
		else
		{
			this.m_NewsList = this.m_InfoList.Items.FindAll((InfoRecord x) => x.InfoType == (uint)type);
		}
		// Rebuilds the item views for the new count, and OnCreateNewsItem fills each one from
		// m_NewsList by index.
		this.m_NewsItemListCreator.Init(this.m_NewsList.Count, this.m_NewsItem.GetComponent<UnityEngine.RectTransform>(), new System.Action<int, UnityEngine.GameObject>(this.OnCreateNewsItem), null, true);
		this.m_ScrollListBtnGroup.ResetChildReference();
		this.m_EmptyLblObj.SetActive(this.m_NewsList.Count == 0);
	}

	private void OnCreateNewsItem(int index, UnityEngine.GameObject item)
	{
		item.GetComponent<PopupNewsItem>().Init(index, this.m_NewsList[index]);
	}

	private void SelectCategoryButton(int index)
	{
		// The tab values double as array indices; for index 1 (Event), button 0 gets true, button
		// 1 false and button 2 true.
		for (int num = 0; num < this.m_CategoryBtImg.Length; num++)
		{
			if (num == index)
			{
				this.m_CategoryBtImg[num].ImageSet(false);
			}
			else
			{
				this.m_CategoryBtImg[num].ImageSet(true);
			}
		}
	}

	private void OnNewsItemClick(int index)
	{
		SoundManager.PlaySE(2u, false);
		this.m_CloseBtImg.ImageSet(true);
		// Hides the list while the article is shown; CloseWebview restores it and the close image.
		this.m_Scrollview.SetActive(false);
		this.m_IsWebviewOpen = true;
		System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
		hashtable.Add("userID", UserSession.CurrentSession);
		hashtable.Add("mstInfoID", this.m_NewsList[index].InfoId);
		// The webview is bounded by the local positions of the two anchor transforms.
		SingletonMonoBehaviour<WebviewManager>.Instance.CreateBuiltIn(this.m_TopLeftTrans.localPosition, this.m_BottomRightTrans.localPosition, TextLocalizer.GetText(NewsTitleKey, string.Empty), null, new System.Action(this.OnWebviewClosed));
		SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(this.m_NewsList[index].LinkUrl, null);
		// Marks the notice as read; the response is ignored.
		Api.Request("common/readInfo", hashtable, delegate(object response)
		{
		}, null);
	}

	private void CloseWebview()
	{
		// The guard makes this a no-op when no article is open, so the tab handlers can call it
		// unconditionally.
		if (this.m_IsWebviewOpen)
		{
			this.m_IsWebviewOpen = false;
			SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
			this.m_Scrollview.SetActive(true);
			this.m_CloseBtImg.ImageSet(false);
		}
	}

	private void OnWebviewClosed()
	{
	}

	/// <summary>
	/// Values match the positions in m_CategoryBtImg.
	/// </summary>
	private enum NewsTab
	{
		All = 0,
		Event = 1,
		Bug = 2
	}
}
