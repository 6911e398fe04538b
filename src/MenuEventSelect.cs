/*
 * Event-story selection menu that requests an event list and loads one banner sprite for each
 * distinct banner image. It then filters the records by the selected periods, sorts them by start
 * time and shows them six per page on a fixed pool of banner items. Init builds the pool and sends
 * the request, and the response runs APISuccess, which fills m_Data and calls ChangeSortIndex,
 * then SortUpdate, then PageUpdate. The sort and filter handlers go back through SortUpdate, while
 * the arrows only repaint through PageUpdate. Sprite keys gathered while loading are released in
 * OnExit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class MenuEventSelect : BaseMenu
{
    //テキストキー
    private const string TXT_KEY_TITLE = "eventstory_title";
    private const string TXT_KEY_POPUP_TITLE = "common_filter";
    /// <summary>
    /// Start writes these into m_Texts in this order, so m_Texts needs at least as many entries as
    /// there are keys.
    /// </summary>
    private static readonly string[] TXT_KEYS =
        {
            "common_filter",
            "common_symbol_slash",
            "eventstory_non_text",
        };

    ////////////////////////////////////////////////////////////
    //Inspectorメンバー

    [Header("--バナーボタン")]
    [SerializeField]
    private MenuEventSelectItem m_BannerButton;

    [Header("--今のページテキスト")]
    [SerializeField]
    private Text m_NowPagetext;

    [Header("--最大ページテキスト")]
    [SerializeField]
    private Text m_MaxPageText;

    [Header("--前へ矢印")]
    [SerializeField]
    private Image m_BackArrow;

    [Header("--次へ矢印")]
    [SerializeField]
    private Image m_NextArrow;

    [Header("--そーとアイコン")]
    [SerializeField]
    private RectTransform m_SortIcon;

    [Header("--表示するものがない時のテキスト")]
    [SerializeField]
    private GameObject m_NoneText;

    [SerializeField]
    private MenuButtonGroup m_ButtonGroup;

    [SerializeField]
    private Text[]          m_Texts;

    //ここまで、Inspectorメンバー
    ////////////////////////////////////////////////////////////

    //サーバーからもらったデータ
    private RecordSet m_Data;

    //フィルタされて表示されるデータ
    private List<EventRecord> m_ShowDataList = new List<EventRecord>();

    //サーバーから取れるクリーンアップされてないデータ
    private List<PageLoader> m_NowFilterList;

    //banner用のスプライト
    private Dictionary<string,Sprite> m_BannerDic = new Dictionary<string,Sprite>();

    //ソート順
    private bool m_IsUpper;

    //今のページ数
    private int m_NowPageIndex;

    //meta.pngのuKey
    private List<UInt64> m_uKeyList = new List<UInt64>();

    //バナーボタン
    private List<MenuEventSelectItem> m_BannerItemList = new List<MenuEventSelectItem>();

    //コルーチン
    private Coroutine m_MoveNewCoro;
    private Coroutine m_MoveEasingCoro;

    //表示するバナーの最大の数
    private static readonly int MAX_SHOW_CNT = 6;

    //アニメーションの時間
    private static readonly float NEW_BIGTIME = 0.2f;
    /// <summary>
    /// A NEW pulse grows each banner over NEW_BIGTIME and shrinks it over NEW_SMALLTIME, a 0.35 s
    /// pulse, and then waits NEW_WAITTIME before the next one.
    /// </summary>
    private static readonly float NEW_SMALLTIME = 0.15f;
    private static readonly float NEW_WAITTIME = 0.2f;
    /// <summary>
    /// Extra scale at the peak of a pulse, so banners go 1 → 1.3 → 1.
    /// </summary>
    private static readonly float NEW_ADDSIZE = 0.3f;

    //最大アニメーション回数
    private static readonly int MAX_NEW_MOVE_CNT = 4;

    //ソート順プロパティ
    private bool Isupper
    {
        set
        {
            m_IsUpper = value;
            // Flips the sort icon vertically: ascending-by-newest (true) gives y scale 1, false
            // gives -1.
            int vec = value == true ? 1:-1;
            CollectionUtil.SetLocalScale(m_SortIcon,1,vec,1);
        }
        get
        {
            return m_IsUpper;
        }
    }


    void Start()
    {
        for(int i=0,max =TXT_KEYS.Length ;i<max;i++)
        {
            m_Texts[i].text = (TextLocalizer.GetText(TXT_KEYS[i],string.Empty));
        }
    }

    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);

        //共通部分: UI
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
        CommonUI.ShowTitle(CommonUI.TitleKind.Story, TextLocalizer.GetText(TXT_KEY_TITLE, string.Empty));
        CommonUI.ShowHome();

        m_NowFilterList = new List<PageLoader>();
        // Goes through the setter, so the icon is reset along with the flag.
        Isupper = true;

        // The click handler is subscribed only while the pool is empty, so a repeated Init with
        // items already pooled does not subscribe twice.
        if(this.m_BannerItemList == null || 0 >= this.m_BannerItemList.Count)
            m_ButtonGroup.onClickEvent += OnClickBunner;

        // Slot 0 reuses the inspector button itself, and slots 1 to 5 are clones placed under the
        // same parent; slots that already exist are kept.
        for(int i=0;i<MAX_SHOW_CNT;i++)
        {
            if(m_BannerItemList.Count <= i)
            {
                MenuEventSelectItem new_item = m_BannerButton;
                if(0 < i)
                {
                    new_item = GameObject.Instantiate<MenuEventSelectItem>(m_BannerButton);
                    NumberFormatter.SetParent(m_BannerButton.transform.parent,new_item.transform);
                }
                m_BannerItemList.Add(new_item);
            }
        }
        // Runs after the clones are parented, so the group's child references include them.
        m_ButtonGroup.ResetChildReference();

        //通信
        Api.Request("story/eventList", null, result => StartCoroutine(APISuccess(result)), null);
    }

    //通信成功時
    IEnumerator APISuccess(object result)
    {
        m_Data = new RecordSet(result);
        m_ShowDataList = m_Data.Records;
        m_NowFilterList = m_Data.Filters;
        for(int i=0,max=m_Data.Records.Count ;i<max ;i++)
        {
            // Records that share a banner image share one sprite and one release key.
            if(m_BannerDic.ContainsKey(m_Data.Records[i].BannerImage) == true) continue;

            // The yield makes loads run one at a time; the callback records the key for release in
            // OnExit and stores the sprite under the record's image name.
            yield return StartCoroutine(SpriteLoader.LoadSpriteByGuid(m_Data.Records[i].BannerImage,(key,handle,sp)=>{ m_uKeyList.Add(key); m_BannerDic.Add(m_Data.Records[i].BannerImage,sp); }));
        }
        // Replaces the filter list set just above with the current selection from the filter data.
        ChangeSortIndex();
        ScreenManager.FadeIn((Action)null);
    }

    //ページとページ移動矢印UIは消して作り直す
    void PageUpdate()
    {
        if(m_MoveNewCoro != null)
        {
            StopCoroutine(m_MoveNewCoro);
            m_MoveNewCoro = null;
        }
        if(m_MoveEasingCoro != null)
        {
            StopCoroutine(m_MoveEasingCoro);
            m_MoveEasingCoro = null;
        }


        //nullでないアイテムの数だけ表示
        for(int i=0;i<m_BannerItemList.Count;i++)
        {
            // Global record index for this slot, e.g. page 1, slot 2 gives 1*6+2 = 8.
            int cnt = m_NowPageIndex * MAX_SHOW_CNT + i;
            if(m_ShowDataList.Count <= cnt)
            {
                m_BannerItemList[i].Hide();
                continue;
            }
            // The dictionary lookup depends on APISuccess having loaded a sprite for every
            // record's banner image.
            m_BannerItemList[i].Init(cnt,m_BannerDic[m_ShowDataList[cnt].BannerImage],m_ShowDataList[cnt].IsNew);
        }
        m_MoveNewCoro = StartCoroutine(MoveNew());
        m_NoneText.SetActive(m_ShowDataList.Count <= 0);
        m_BackArrow.enabled = (m_NowPageIndex > 0);
        // The next arrow shows while records remain past this page, e.g. 13 records on page 1: 13
        // > 12.
        m_NextArrow.enabled = (m_ShowDataList.Count > (m_NowPageIndex + 1) * MAX_SHOW_CNT);
        m_NowPagetext.text = m_ShowDataList.Count > 0 ? (m_NowPageIndex +1).ToString() : "0";
        // Ceiling division, e.g. 13 records give 2 + 1 = 3 pages and 12 give 2.
        m_MaxPageText.text = m_ShowDataList.Count > 0 ? ((m_ShowDataList.Count / MAX_SHOW_CNT) + (m_ShowDataList.Count % MAX_SHOW_CNT >0 ? 1 : 0)).ToString() : "0";
    }


    //ソートし直し
    void SortUpdate()
    {
        // Any re-sort or re-filter returns to the first page.
        m_NowPageIndex = 0;
        List<EventRecord> t = new List<EventRecord>();
        //フィルタが選ばれてないので何も表示しない
        if(m_NowFilterList.Count <= 0)
        {
            t.Clear();
        }
        //フィルタのデータがm_Dataと一緒なので全表示
        else if(m_NowFilterList.Count == m_Data.Filters.Count)
        {
            // Here t is m_Data.Records itself, so the Sort below reorders the stored records in
            // place.
            t = m_Data.Records;
        }
        //一緒な項目だけ表示
        else
        {
            for(int i=0;i<m_Data.Records.Count;i++)
            {
                for(int j=0;j<m_NowFilterList.Count;j++)
                {
                    DateTime f = m_NowFilterList[j].StartTime;
                    DateTime to = m_NowFilterList[j].EndTime;
                    // A record matches if its start time falls in the half-open period [StartTime,
                    // EndTime) of any selected filter; the break keeps overlapping periods from
                    // adding it twice.
                    if(m_Data.Records[i].StartTime >= f && to > m_Data.Records[i].StartTime)
                    {
                        t.Add(m_Data.Records[i]);
                        break;
                    }
                }
            }
        }
        t.Sort(Compare);
        m_ShowDataList = t;
        PageUpdate();
    }

    //比較関数
    int Compare(EventRecord a,EventRecord b)
    {
        // When Isupper is true, later start times come first (descending); when false, they sort
        // ascending. Equal times compare as 0, and List.Sort does not keep their original order.
        int result = 0;
        if(a.StartTime == b.StartTime)
        {
            result = 0;
        }
        else if(a.StartTime > b.StartTime)
        {
            if(Isupper == true) result = -1;
            if(Isupper == false) result = 1;
        }
        else
        {
            if(Isupper == true) result = 1;
            if(Isupper == false) result = -1;
        }
        return result;
    }


    //アイテムのNEWアニメーション
    IEnumerator MoveNew()
    {
        // Runs pulses until i exceeds MAX_NEW_MOVE_CNT, giving five pulses with waits only between
        // them.
        for(int i = 1;;i++)
        {
            yield return m_MoveEasingCoro = StartCoroutine(TweenCoroutines.Tween(NEW_BIGTIME, TweenCoroutines.EaseType.OutQuint, t=>MoveBanners(1 + NEW_ADDSIZE * t), null));
            yield return m_MoveEasingCoro = StartCoroutine(TweenCoroutines.Tween(NEW_SMALLTIME, TweenCoroutines.EaseType.OutQuint, t=>MoveBanners(1 + NEW_ADDSIZE + NEW_ADDSIZE * -t), null));
            // Cleared so PageUpdate does not try to stop a tween that has finished.
            m_MoveEasingCoro = null;

            if(MAX_NEW_MOVE_CNT < i)
                break;

            yield return new WaitForSeconds(NEW_WAITTIME);
        }
        m_MoveNewCoro = null;
    }

    //全バナーのサイズを変える
    void MoveBanners(float _size)
    {
        // Scales every pooled item, including the hidden ones.
        for(int i=0;i<m_BannerItemList.Count;i++)
        {
            m_BannerItemList[i].MoveNew(_size);
        }
    }

    //ボタンが押されたときの処理
    public void OnClickBunner(int _num)
    {
        SoundManager.PlaySE(2u, false);
        Dictionary<string,object> dic = new Dictionary<string, object>();
        // _num is used directly as an index into the current filtered and sorted list.
        dic.Add("mst_event_id",m_ShowDataList[_num].Id);
        dic.Add("event_type",m_ShowDataList[_num].EventType);
        // The event id and type are handed to the story-select scene once the fade-out finishes.
        ScreenManager.FadeOut(() =>{UnitySceneManager.LoadMenu(SceneId.MenuEventStorySelect,dic,false);});
    }
    
    //ソート順を変える
    public void OnClickSort()
    {
        SoundManager.PlaySE(8u, false);
        Isupper = !Isupper;
        SortUpdate();
    }

    //フィルタ画面を開く
    public void OnClickFilter()
    {
        SoundManager.PlaySE(2u, false);
        // The popup is given every filter period, and ChangeSortIndex is called back to re-filter
        // when the popup closes.
        PopupManager.ShowPopupSelectPeriod(TextLocalizer.GetText(TXT_KEY_POPUP_TITLE,string.Empty),m_Data.Filters,ChangeSortIndex);
    }

    //前へ次へボタンが押されたときの処理
    public void OnClickArrow(int _num)
    {
        // _num is a page offset added to the current page; PageUpdate then redraws the slots and
        // the arrows.
        m_NowPageIndex += _num;
        PageUpdate();
    }

    //フィルタ画面を閉じた時の処理
    public void ChangeSortIndex()
    {
        // Keeps only the periods that the filter popup currently has selected.
        m_NowFilterList = PopupSelectPeriod.Filtering(m_Data.Filters);
        SortUpdate();
    }

    //戻るキーボタン
    protected override void OnBack()
    {
        base.OnBack();
        ScreenManager.FadeOut(() => {UnitySceneManager.LoadMenu(SceneId.StoryMenuSelect, null, true);});
    }

    public override void OnExit()
    {
        base.OnExit();
        // Releases each sprite key recorded in APISuccess, one per distinct banner image.
        for(int i=0; i<m_uKeyList.Count; i++)
        {
            SpriteLoader.ReleaseResource(m_uKeyList[i]);
        }
    }
}
