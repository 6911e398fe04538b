/*
 * Drives a present box screen. It asks the server for presents using the current list mode, sort
 * order and type filter, builds one data object per returned entry, and hands the entry count to
 * an ItemListCreator, which calls back to fill each row. The sort, filter and tab controls each
 * change one field and re-request the whole list, and labels are read from string tables indexed
 * by the enum values. Receiving one or all presents sends a separate request, shows a popup with
 * the result, and refreshes the list when the popup closes. The request tables, atlas and list
 * creator are set only in Init, so list requests rely on Init having run.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(ItemListCreator)), RequireComponent(typeof(ToggleGroup))]
public class PresentBoxList : MonoBehaviour
{
    private const string TXT_ID_BTN_TAB_LIST = "menu_prebox_btn_tab_list";
    private const string TXT_ID_BTN_TAB_RECIEVED = "menu_prebox_recieved_title";
    private const string TXT_ID_BTN_RECIEVE = "menu_prebox_btn_recieve";
    private const string TXT_ID_BTN_RECIEVED = "menu_prebox_btn_recieved";
    private const string TEXT_ID_GETTING_TITLE = "menu_prebox_gettitle";
    /// <summary>
    /// Index 0 is used when the list is empty and 1 when it has entries (Convert.ToInt32 of
    /// hasItems). TXT_ID_ALL_RECEIVED and COLOR_ALL_RECEIVE_FONT follow the same rule.
    /// </summary>
    private static readonly string[] fileNameAllReceiveBtn = new string[]
    {
        "com_btn_s_gray",
        "com_btn_s_off_yellow"
    };
    /// <summary>
    /// Indexed by ListMode, whose values start at 1, so entry 0 is a placeholder. TXT_ID_LISTMODE
    /// and TEXT_ID_EMPTY work the same way, and TXT_ID_SORTS does too, indexed by SortOrder.
    /// </summary>
    private static readonly string[] TXT_ID_SUBTITLE = new string[]
    {
        "",
        "menu_prebox_list_subtitle",
        "menu_prebox_recieved_subtitle"
    };
    private static readonly string[] TXT_ID_LISTMODE = new string[]
    {
        "",
        "menu_prebox_list_title",
        "menu_prebox_recieved_title"
    };
    private static readonly string[] TXT_ID_SORTS = new string[]
    {
        "",
        "menu_prebox_btn_sort_new",
        "menu_prebox_btn_sort_old"
    };
    /// <summary>
    /// Indexed directly by PresentType, whose six real values eAll to eOther run from 0 to 5.
    /// </summary>
    private static readonly string[] TXT_ID_FILTERS = new string[]
    {
        "menu_prebox_btn_filter_all",
        "menu_prebox_btn_filter_card",
        "menu_prebox_btn_filter_item",
        "menu_prebox_btn_filter_stone",
        "menu_prebox_btn_filter_incense",
        "menu_prebox_btn_filter_other"
    };
    private static readonly string[] TXT_ID_ALL_RECEIVED = new string[]
    {
        "menu_prebox_btn_recieved",
        "menu_prebox_btn_recieve_all"
    };
    private static readonly string[] TEXT_ID_EMPTY = new string[]
    {
        "",
        "menu_prebox_list_empty",
        "menu_prebox_recieved_empty"
    };
    private static readonly Color32[] COLOR_ALL_RECEIVE_FONT = new Color32[]
    {
        new Color32(180, 180, 180, 255),
        new Color32(255, 255, 255, 255)
    };
    [SerializeField, Header("--未受け取り報酬ボタン")]
    private Toggle m_TgglNotReceive;
    [SerializeField, Header("--未受け取り報酬ボタンテキスト")]
    private Text m_TxtNotReceive;
    [SerializeField, Header("--受け取り履歴ボタン")]
    private Toggle m_TgglHistoryReceive;
    [SerializeField, Header("--受け取り履歴ボタンテキスト")]
    private Text m_TxtHistoryReceive;
    [SerializeField, Header("--タイトル")]
    private Text m_TxtTitle;
    [SerializeField, Header("--サブタイトル")]
    private Text m_TxtSubTitle;
    [SerializeField, Header("--ソートボタン")]
    private Button m_BtnSort;
    [SerializeField, Header("--ソートボタンテキスト")]
    private Text m_TxtSort;
    [SerializeField, Header("--フィルタ切替ボタン")]
    private Button m_BtnFilter;
    [SerializeField, Header("--フィルタ切替ボタンテキスト")]
    private Text m_TxtFilter;
    [SerializeField, Header("--一括受け取りボタン")]
    private Button m_BtnAllRecieve;
    [SerializeField, Header("--一括受け取りボタン画像")]
    private Image m_ImgAllReceive;
    [SerializeField, Header("--一括受け取りボタンテキスト")]
    private Text m_TxtAllReceive;
    [SerializeField, Header("--リストアイテム(元データ)")]
    private PresentBoxListItem m_ListItemOrigin;
    [SerializeField, Header("--アイテムなしテキスト")]
    private Text m_TxtEmpty;
    [SerializeField]
    private UtilScrollRectSe m_ScrollSe;
    private RectTransform m_RectListItem;
    private ItemListCreator m_ItemListCreator;
    private UnityUIAtlas m_Atlas;
    private PresentBoxList.ListMode m_eListMode;
    private PresentBoxList.SortOrder m_eSort;
    private PresentBoxList.PresentType m_ePresentType;
    private ResponseDataLoader m_PresentBoxData;
    /// <summary>
    /// Holds one entry per server entry of the latest list response. Rows read it by index, and
    /// OnDestroy unloads its sprites.
    /// </summary>
    public PresentBoxListItemData[] m_ListItemsData;
    /// <summary>
    /// Both tables keep the userID set in Init, and every request overwrites their other keys.
    /// </summary>
    private Hashtable m_RequestHash;
    private Hashtable m_RequestHash_Receive;
    private void Start()
    {
        // These handlers use the request tables and atlas, which are only set in Init.
        this.m_BtnSort.onClick.AddListener(new UnityAction(this.OnSortListNewOld));
        this.m_BtnFilter.onClick.AddListener(new UnityAction(this.OnFilterListType));
        this.m_BtnAllRecieve.onClick.AddListener(new UnityAction(this.OnAllReceive));
    }
    public void Init(UnityUIAtlas atlas, Action succes)
    {
        this.m_eListMode = PresentBoxList.ListMode.eLook;
        this.m_ePresentType = PresentBoxList.PresentType.eAll;
        this.m_TxtSubTitle.text = TextLocalizer.GetText(PresentBoxList.TXT_ID_SUBTITLE[(int)this.m_eListMode], string.Empty);
        this.m_Atlas = atlas;
        this.m_eSort = PresentBoxList.SortOrder.eNewSort;
        // Index 1 is ListMode.eLook, which matches the mode set above.
        this.m_TxtTitle.text = TextLocalizer.GetText(PresentBoxList.TXT_ID_LISTMODE[1], string.Empty);
        this.m_TxtNotReceive.text = TextLocalizer.GetText("menu_prebox_btn_tab_list", string.Empty);
        this.m_TxtHistoryReceive.text = TextLocalizer.GetText("menu_prebox_recieved_title", string.Empty);
        this.setNewOldList();
        this.m_TxtFilter.text = TextLocalizer.GetText(PresentBoxList.TXT_ID_FILTERS[0], string.Empty);
        this.m_ItemListCreator = base.GetComponent<ItemListCreator>();
        this.m_RectListItem = this.m_ListItemOrigin.GetComponent<RectTransform>();
        // Only this toggle's changes are handled. onValueChanged maps its off state to history
        // mode and its on state back to list mode.
        this.m_TgglNotReceive.onValueChanged.AddListener(delegate(bool value)
        {
            this.onValueChanged(value);
        });
        this.m_RequestHash = new Hashtable();
        this.m_RequestHash["userID"] = UserSession.CurrentSession;
        this.m_RequestHash_Receive = new Hashtable();
        this.m_RequestHash_Receive["userID"] = UserSession.CurrentSession;
        this.CreatePresentBoxList(succes);
    }
    /// <summary>
    /// Turns the fade on and sends mode, sort and type as uints. The response goes to APISucsess,
    /// and the optional callback runs only after the list is rebuilt, so sort and filter labels
    /// change once new data has arrived.
    /// </summary>
    private void CreatePresentBoxList(Action succes = null)
    {
        ScreenManager.FadeActive = true;
        this.m_RequestHash["mode"] = (uint)this.m_eListMode;
        this.m_RequestHash["sort"] = (uint)this.m_eSort;
        this.m_RequestHash["presentType"] = (uint)this.m_ePresentType;
        Api.Request("presentBox/presentList", this.m_RequestHash, delegate(object result)
        {
            base.StartCoroutine(this.APISucsess(result, succes));
        }, new Func<IEnumerator>(this.Failed));
    }
    private IEnumerator APISucsess(object result, Action succes = null)
    {
        // The entry count drives the all-receive button state, the size of the item array and the
        // row count.
        this.m_PresentBoxData = new ResponseDataLoader(result);
        int count = this.m_PresentBoxData.EntryList.Count;
        if (this.m_eListMode == PresentBoxList.ListMode.eHistory)
        {
            this.m_BtnAllRecieve.gameObject.SetActive(false);
        }
        else
        {
            this.m_BtnAllRecieve.gameObject.SetActive(true);
            // With 0 entries, index 0 gives the gray sprite, the received text, gray font and a
            // disabled button. With 1 or more entries, index 1 gives the yellow sprite and the
            // receive-all text in white.
            bool hasItems = count != 0;
            this.m_BtnAllRecieve.enabled = hasItems;
            int stateIndex = Convert.ToInt32(hasItems);
            this.m_ImgAllReceive.sprite = this.m_Atlas.GetSprite(PresentBoxList.fileNameAllReceiveBtn[stateIndex]);
            this.m_TxtAllReceive.text = TextLocalizer.GetText(PresentBoxList.TXT_ID_ALL_RECEIVED[stateIndex], string.Empty);
            this.m_TxtAllReceive.color = PresentBoxList.COLOR_ALL_RECEIVE_FONT[stateIndex];
        }
        this.m_ListItemsData = new PresentBoxListItemData[count];
        for (int i = 0; i < count; i++)
        {
            this.m_ListItemsData[i] = new PresentBoxListItemData();
            // Each item's Set runs as its own coroutine and is not awaited, so rows can be created
            // before every item has finished loading.
            base.StartCoroutine(this.m_ListItemsData[i].Set(this.m_PresentBoxData.EntryList[i], new Action<uint>(this.onReceive), this, this.m_Atlas, this.m_eListMode));
        }
        // Row count equals entry count, and the creator passes each row's index and GameObject to
        // onItemUpdateCallback.
        this.m_ItemListCreator.Init(count, this.m_RectListItem, new Action<int, GameObject>(this.onItemUpdateCallback), null, true);
        this.m_ScrollSe.Reset();
        if (count == 0)
        {
            this.m_TxtEmpty.gameObject.SetActive(true);
            this.m_TxtEmpty.text = TextLocalizer.GetText(PresentBoxList.TEXT_ID_EMPTY[(int)this.m_eListMode], string.Empty);
        }
        else
        {
            this.m_TxtEmpty.gameObject.SetActive(false);
        }
        if (succes != null)
        {
            succes();
        }
        // The fade turned on in CreatePresentBoxList is cleared only after the success callback
        // has run.
        ScreenManager.FadeActive = false;
        yield return null;
    }
    private IEnumerator Failed()
    {
        yield return null;
    }
    /// <summary>
    /// count is the row index into m_ListItemsData, not a total.
    /// </summary>
    private void onItemUpdateCallback(int count, GameObject obj)
    {
        PresentBoxListItem component = obj.GetComponent<PresentBoxListItem>();
        component.Set(this.m_ListItemsData[count], this.m_eListMode);
    }
    private void setNewOldList()
    {
        this.m_TxtSort.text = TextLocalizer.GetText(PresentBoxList.TXT_ID_SORTS[(int)this.m_eSort], string.Empty);
    }
    private void OnSortListNewOld()
    {
        SoundManager.PlaySE(1u, false);
        // Flips between the two SortOrder values. The label is refreshed by the callback once the
        // re-sorted list arrives.
        if (this.m_eSort == PresentBoxList.SortOrder.eNewSort)
        {
            this.m_eSort = PresentBoxList.SortOrder.eOldSort;
        }
        else
        {
            this.m_eSort = PresentBoxList.SortOrder.eNewSort;
        }
        this.CreatePresentBoxList(delegate
        {
            this.setNewOldList();
        });
    }
    private void OnFilterListType()
    {
        SoundManager.PlaySE(1u, false);
        // Cycles through 0 to 5. For example, eOther (5) + 1 = 6, and 6 % 6 = 0 gives eAll, so
        // Length is never reached.
        this.m_ePresentType = (PresentBoxList.PresentType)(((int)this.m_ePresentType + 1) % 6);
        this.CreatePresentBoxList(delegate
        {
            this.m_TxtFilter.text = TextLocalizer.GetText(PresentBoxList.TXT_ID_FILTERS[(int)this.m_ePresentType], string.Empty);
        });
    }
    /// <summary>
    /// receiveType is 1 for a single present and 2 for all, matching ReceiveMode. The request is
    /// built inside the routine PurchaseFlow.CreateWaitRoutine is given, and the fade stays on
    /// until the result popup closes.
    /// </summary>
    private void ApiReceive(int receiveType, uint ID)
    {
        SoundManager.PlaySE(2u, false);
        ScreenManager.FadeActive = true;
        base.StartCoroutine(PurchaseFlow.CreateWaitRoutine(delegate
        {
            this.m_RequestHash_Receive["receiveType"] = receiveType;
            this.m_RequestHash_Receive["ID"] = ID;
            // The current sort and type filter are sent with the receive request as well.
            this.m_RequestHash_Receive["sort"] = (uint)this.m_eSort;
            this.m_RequestHash_Receive["presentType"] = (uint)this.m_ePresentType;
            Api.Request("presentBox/receivePresent", this.m_RequestHash_Receive, delegate(object result)
            {
                base.StartCoroutine(this.APIReceiveSucsess(result));
            }, new Func<IEnumerator>(this.Failed));
        }));
    }
    /// <summary>
    /// Runs when the result popup closes and refreshes the list with the current mode, sort and
    /// filter.
    /// </summary>
    private void ClosePopUp()
    {
        SoundManager.PlaySE(1u, false);
        this.CreatePresentBoxList(null);
        ScreenManager.FadeActive = false;
    }
    private IEnumerator APIReceiveSucsess(object result)
    {
        PresentPopupData popupData = new PresentPopupData(result);
        // The close handler refreshes the list first and then calls the onClose action that
        // PopupManager passes in.
        PopupManager.ShowMessage(TextLocalizer.GetText(PresentBoxList.TEXT_ID_GETTING_TITLE, string.Empty), popupData.Text, delegate(Action onClose)
        {
            this.ClosePopUp();
            onClose();
        }, null);
        yield return null;
    }
    private void OnAllReceive()
    {
        // Sends the first entry's Id. The button is disabled when the list is empty and hidden in
        // history mode, so an entry exists when it is clicked.
        this.ApiReceive(2, this.m_PresentBoxData.EntryList[0].Id);
    }
    /// <summary>
    /// Given to every item's Set as its per-row receive callback.
    /// </summary>
    private void onReceive(uint id)
    {
        this.ApiReceive(1, id);
    }
    /// <summary>
    /// Off while in eLook switches to eHistory, and on while in eHistory switches back to eLook.
    /// Any other pair returns without a request, so repeated events for the current state are
    /// ignored.
    /// </summary>
    private void onValueChanged(bool value)
    {
        if (!value && this.m_eListMode == PresentBoxList.ListMode.eLook)
        {
            this.m_eListMode = PresentBoxList.ListMode.eHistory;
        }
        else
        {
            if (!value || this.m_eListMode != PresentBoxList.ListMode.eHistory)
            {
                return;
            }
            this.m_eListMode = PresentBoxList.ListMode.eLook;
        }
        // Titles change right away, before the new list arrives, unlike the sort and filter
        // labels.
        int eListMode = (int)this.m_eListMode;
        this.m_TxtTitle.text = TextLocalizer.GetText(PresentBoxList.TXT_ID_LISTMODE[eListMode], string.Empty);
        this.m_TxtSubTitle.text = TextLocalizer.GetText(PresentBoxList.TXT_ID_SUBTITLE[eListMode], string.Empty);
        SoundManager.PlaySE(1u, false);
        this.CreatePresentBoxList(null);
    }
    private void OnDestroy()
    {
        // The array stays null until the first list response arrives.
        if (this.m_ListItemsData == null)
        {
            return;
        }
        int length = this.m_ListItemsData.Length;
        for (int i = 0; i < length; i++)
        {
            this.m_ListItemsData[i].UnloadSprite();
        }
    }
    /// <summary>
    /// These values match the receiveType numbers that OnAllReceive and onReceive pass to
    /// ApiReceive.
    /// </summary>
    private enum ReceiveMode
    {
        eOneReceive = 1,
        eAllReceive
    }
    private enum ButtonAction
    {
        eSortNewOld,
        eFilterType,
        eAllRecieve
    }
    /// <summary>
    /// Length is one past the last type and equals the 6 used as the modulus in OnFilterListType.
    /// </summary>
    public enum PresentType
    {
        eAll,
        eCard,
        eItem,
        eStone,
        eIncense,
        eOther,
        Length
    }
    /// <summary>
    /// Values start at 1, so they index the string tables at 1 and 2 and are sent as those numbers
    /// in the "mode" field.
    /// </summary>
    public enum ListMode
    {
        eLook = 1,
        eHistory,
        Length
    }
    /// <summary>
    /// Like ListMode, values start at 1, index TXT_ID_SORTS at 1 and 2, and are sent as the "sort"
    /// field.
    /// </summary>
    private enum SortOrder
    {
        eNewSort = 1,
        eOldSort
    }
}
