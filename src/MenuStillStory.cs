/*
 * Shows still-story entries in a paged menu. Init sets up the shared UI and reads the starting
 * page from its parameters. It builds six item slots, then asks the server for the still list. The
 * reply is filtered and passed to a coroutine that loads sprites for the current page, fills or
 * hides each slot, releases the previous page's sprites and updates the arrows and page numbers.
 * Arrow clicks and the filter popup change the page index or the shown list and run that coroutine
 * again. Clicking an item loads the story scene with parameters that include the current page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuStillStory : BaseMenu
{
    [Header("--バナーボタン")]/*--ExportStrEnd--*/
    [SerializeField]
    private MenuStillStoryItem m_Item;
    private const string TXT_KEY_TITLE = "stillstory_title";

    [SerializeField, Header("--今のページテキスト")]/*--ExportStrEnd--*/
    private Text m_NowPagetext;
    [SerializeField, Header("--最大ページテキスト")]/*--ExportStrEnd--*/
    private Text m_MaxPageText;

    [Header("--前へ矢印")]/*--ExportStrEnd--*/
    [SerializeField]
    private Image m_BackArrow;
    [SerializeField, Header("--次へ矢印")]/*--ExportStrEnd--*/
    private Image m_NextArrow;
    [SerializeField, Header("--条件がない時の表示")]/*--ExportStrEnd--*/
    private GameObject m_NoneShowObj;

    /// <summary>
    /// m_StillList holds every entry from the server. m_ShowStillList is the filtered subset that
    /// page indexes point into.
    /// </summary>
    private List<StillData> m_StillList;
    private List<StillData> m_ShowStillList;
    private List<MenuStillStoryItem> m_StillItemList;
    /// <summary>
    /// Six slots per page, so page p shows list indexes 6p through 6p+5.
    /// </summary>
    private readonly int MAX_SHOW_CNT = 6;
    private int m_NowPageIdx;

    /// <summary>
    /// Both lists are filled together by LoadImage callbacks in page order, so m_ImageList[i] is
    /// the sprite for slot i. The keys are kept so those sprites can be released later.
    /// </summary>
    private List<UInt64> m_uKeyList;
    private List<Sprite> m_ImageList;

    [SerializeField]
    private Text m_TxtFilterButton;
    private const string TXT_KEY_BTN = "common_filter";
    [SerializeField]
    private Text m_TxtSlash;
    private const string TXT_KEY_SLASH = "common_symbol_slash";
    [SerializeField]
    private Text m_TxtNon;
    private const string TXT_KEY_NON = "stillstory_non_text";

    private void Start()
    {
        m_TxtFilterButton.text = TextLocalizer.GetText(TXT_KEY_BTN, "");
        m_TxtSlash.text = TextLocalizer.GetText(TXT_KEY_SLASH, "");
        m_TxtNon.text = TextLocalizer.GetText(TXT_KEY_NON, "");
    }

    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);

        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
        CommonUI.ShowTitle(CommonUI.TitleKind.Story, TextLocalizer.GetText(TXT_KEY_TITLE, ""));
        CommonUI.ShowHome();

        // Defaults to the first page when no "page" entry is given; OnClickBook stores this key in
        // its back data.
        m_NowPageIdx = ParamReader.GetValue(hash, "page", 0);

        m_StillList = new List<StillData>();
        m_StillItemList = new List<MenuStillStoryItem>();
        m_ShowStillList = new List<StillData>();

        m_uKeyList = new List<UInt64>();
        m_ImageList = new List<Sprite>();

        CreateStillObjects();

        // The lists and slots must exist before this call because the response callback fills and
        // displays them.
        APIReqest();
    }

    void APIReqest()
    {
        Api.Request("story/stillList", null, (object result) =>
        {
            //通信成功時の処理
            List<object> dataList = result as List<object>;

            for (int i = 0; i < dataList.Count; i++)
            {
                m_StillList.Add(new StillData(dataList[i]));
            }

            // The first display uses the filter result over the full list, not the raw list.
            m_ShowStillList = PopupStillFilter.RunFilter(m_StillList);

            OnUpdate(() => ScreenManager.FadeIn());
        });
    }

    void CreateStillObjects()
    {
        for (int i = 0; i < MAX_SHOW_CNT; i++)
        {
            // Slot 0 is the serialized template itself; every other slot is a clone placed under
            // the template's parent.
            MenuStillStoryItem rowOj = m_Item;

            if (i != 0)
            {
                rowOj = UnityEngine.Object.Instantiate<MenuStillStoryItem>(m_Item);

                NumberFormatter.SetParent(m_Item.transform.parent, rowOj.transform);
            }

            m_StillItemList.Add(rowOj);
        }
    }

    void OnUpdate(Action endcall = null)
    {
        StartCoroutine(UpdateStillItem(endcall));
    }

    IEnumerator UpdateStillItem(Action endcall)
    {
        ScreenManager.LoadingInstance.AddCount();
        ScreenManager.FadeEnabled = true;

        //読み込んでないリソース削除(今あるのを退避)
        List<UInt64> releaseKeyList = new List<UInt64>(m_uKeyList);
        // The previous page's keys are copied before clearing, so those sprites stay loaded until
        // the new page is shown and are released only afterward.
        m_uKeyList.Clear();
        m_ImageList.Clear();

        for (int i = 0; i < MAX_SHOW_CNT; i++)
        {
            // Maps a slot to a list index, e.g. page 1, slot 2 gives 2 + 6 * 1 = 8.
            int num = i + MAX_SHOW_CNT * m_NowPageIdx;

            if (m_ShowStillList.Count <= num)
            {
                continue;
            }

            // Images load one after another, only for indexes that exist, so image order matches
            // slot order.
            yield return StartCoroutine(LoadImage(m_ShowStillList[num].FileName));
        }

        for (int i = 0; i < MAX_SHOW_CNT; i++)
        {
            int num = i + MAX_SHOW_CNT * m_NowPageIdx;

            if (m_ShowStillList.Count <= num)
            {
                m_StillItemList[i].Hide();
                continue;
            }

            // num is the index into m_ShowStillList, and OnClickBook receives it back.
            m_StillItemList[i].Init(num, m_ShowStillList[num], m_ImageList[i], OnClickBook);
        }

        // Balances the AddCount at the start of the coroutine.
        ScreenManager.LoadingInstance.SubCount();
        //古い読み込んでしまったリソース削除
        ResourceUnload(releaseKeyList);
        UpdateShowObj();

        ScreenManager.FadeEnabled = false;

        if (endcall != null) { endcall(); }
    }

    IEnumerator LoadImage(string _stillName)
    {
        yield return StartCoroutine(SpriteLoader.LoadSpriteByRoute(_stillName, (key, handle, sprite) => { m_uKeyList.Add(key); m_ImageList.Add(sprite); }));
    }

    /// <summary>
    /// 矢印とかの表示・非表示
    /// </summary>
    void UpdateShowObj()
    {
        m_BackArrow.enabled = 0 < m_NowPageIdx;
        // The next arrow shows only when entries remain past this page, e.g. 13 entries on page 1:
        // 13 > 12, so it is enabled.
        m_NextArrow.enabled = (m_ShowStillList.Count > (m_NowPageIdx + 1) * MAX_SHOW_CNT);

        // Ceiling division for the page count: 13 entries give 2 + 1 = 3 pages, 12 give 2, and
        // none give 0.
        m_MaxPageText.text = (m_ShowStillList.Count / MAX_SHOW_CNT + (m_ShowStillList.Count % MAX_SHOW_CNT > 0 ? 1 : 0)).ToString();
        // An empty list shows 0 as the current page instead of 1.
        m_NowPagetext.text = m_MaxPageText.text == "0" ? "0" : (m_NowPageIdx + 1).ToString();

        m_NoneShowObj.SetActive(m_ShowStillList.Count <= 0);
    }


    void ResourceUnload(List<UInt64> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            SpriteLoader.ReleaseResource(list[i]);
        }
        SingletonMonoBehaviour<ResourceManager>.Instance.DidReceiveMemoryWarning(string.Empty);
    }

    public void OnClickArrow(int _num)
    {
        SoundManager.PlaySE(2);

        // The value is added as given and not clamped here.
        m_NowPageIdx += _num;

        OnUpdate();
    }

    public void OnClickFilter()
    {
        SoundManager.PlaySE(2);

        PopupManager.ShowPopupStillFilter(m_StillList, OnUpdateFilter);
    }
    void OnUpdateFilter(List<StillData> _list)
    {
        // A new list starts again at the first page because the old index may be past its page
        // count.
        m_NowPageIdx = 0;
        m_ShowStillList = _list;
        OnUpdate();
    }

    void OnClickBook(int _num)
    {
        // _num indexes the current filtered list, as passed to the slot in UpdateStillItem.
        StillData item = m_ShowStillList[_num];
        Dictionary<string, object> param = new Dictionary<string, object>();

        param.Add("story_name", item.ScriptName);
        param.Add("back_menu", SceneId.MenuStillStory);

        Dictionary<string, object> backParam = new Dictionary<string, object>();
        // Saved under the same "page" key that Init reads.
        backParam.Add("page", m_NowPageIdx);

        param.Add("back_data", backParam);

        if (item.Kind == StillData.StillKind.Story)
        {
            param.Add("type", StoryScene.StoryType.MAIN);
            param.Add("id", item.UnionId);
            param.Add("story_id", item.VoiceId);

            //APIリクエスト
            Hashtable body = new Hashtable();
            // Main-story entries need a server call first. Its voiceDownloadData decides whether a
            // download scene runs before the story scene.
            body["mstMainStoryID"] = item.MainStoryId;
            body["mstUnionID"] = item.UnionId;
            body["masterVersion"] = UserSession.MasterVersion;

            Api.Request("story/selectMain", body,
                (result) =>
                {
                    SettingsReader reader = new SettingsReader(result);
                    DownloadManifest manifest = new DownloadManifest(reader.ReadValue<object>("voiceDownloadData"));
                    ScreenManager.FadeOut(() =>
                    {
                        VoiceFileUtility.CheckDownloadable(manifest, (isDownload) =>
                        {
                            if (isDownload)
                            {
                                VoiceFileUtility.LoadDownloadScene(manifest, SceneName.Story, param);
                            }
                            else
                            {
                                UnitySceneManager.LoadScene(SceneName.Story, param, true);
                            }
                        });
                    });
                },
                () => { return null; });
        }
        else
        {
            // Awakeing maps to AWAKENING and every other non-story kind to EVENT. These stop the
            // BGM and load directly with no server call.
            param.Add("type", item.Kind == StillData.StillKind.Awakeing ? StoryScene.StoryType.AWAKENING : StoryScene.StoryType.EVENT);
            ScreenManager.FadeOut(() => { SoundManager.StopBGM(false); UnitySceneManager.LoadScene(SceneName.Story, param, true); });
        }

    }

    protected override void OnBack()
    {
        base.OnBack();

        ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(SceneId.StoryMenuSelect));
    }

    public override void OnExit()
    {
        // Releases the sprites of the page currently on screen.
        base.OnExit();
        //UI削除時にリソース解放
        ResourceUnload(m_uKeyList);
    }


}
