/*
 * Fills one gacha list entry with a union's name, an item's name and how many of that item the
 * user holds, then styles its button. Init must run first: it stores the entry's index and click
 * callback, which OnClick later uses to report the index back. When isChange is true, OnDefault
 * disables the button and gives it the highlighted look.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class GachaUnionChangeBtnItem : MonoBehaviour
{

    [SerializeField] private Image m_UnionChangeBtnImg;
    [SerializeField] private Button m_UnionChangeBtn;
    [SerializeField] private Text m_UnionNameLbl;
    [SerializeField] private Text m_ItemNameLbl;
    [SerializeField] private Text m_HaveItemCountLbl;
    [SerializeField]
    private UnityUIAtlas m_CommonUIAtlas;

    /// <summary>
    /// Set by Init and passed back through the click callback so the owner can tell which entry was
    /// pressed.
    /// </summary>
    private int m_Index;

    /// <summary>
    /// The {0} slot takes the SELECTED or NORMAL suffix, for example "com_btn_m_off_yellow".
    /// </summary>
    private const string GACHA_SHARE_ITEM_BTN_BG = "com_btn_m_off_{0}";
    private const string GACHA_SHARE_ITEM_BTN_SELECTED = "yellow";
    private const string GACHA_SHARE_ITEM_BTN_NORMAL = "white";

    /// <summary>
    /// 決定ボタン処理
    /// </summary>
    private Action<int> mActionClick;

    //----------------------------------------------------------------------
    public void Init(int index, uint gachaDisplayId, uint gachaItemId, Action<int> actionClick, bool isChange = false)
    {
        UnionMaster unionDt = MasterTable<UnionMaster>.Get(gachaDisplayId.ToString());
        m_UnionNameLbl.text = unionDt.UnionName;
        m_Index = index;

        //初期化
        OnDefault(gachaDisplayId, isChange);

        //アイテム情報の取得
        ItemMaster itemDt = MasterTable<ItemMaster>.Get(gachaItemId.ToString());
        // If the item is not found, the label keeps whatever text it had before.
        if (itemDt != null)
        {
            m_ItemNameLbl.text = itemDt.ItemName;
        }

        //持ち数を取得
        int haveCount = UserSession.GetItemCount(gachaItemId);
        // The localized text is used as a format string, and its {0} is replaced by the count.
        m_HaveItemCountLbl.text = string.Format(TextLocalizer.GetText(TextKeys.HaveItemCount, string.Empty), haveCount);

        mActionClick = actionClick;
    }

    /// <summary>
    /// Grey used for the union name on entries that can still be clicked.
    /// </summary>
    private static readonly Color32 NO_CHOOSE_CLR_32 = new Color32(80, 80, 80, 255);
    /// <summary>
    /// 初期化
    /// </summary>
    private void OnDefault(uint gachaDisplayId, bool isChange)
    {
        // An entry with isChange true can't be clicked and gets white text on the yellow variant.
        m_UnionChangeBtn.enabled = !isChange;
        if (isChange)
        {
            m_UnionNameLbl.color = Color.white;
            ImageExtensions.SetSpriteFromAtlas(m_UnionChangeBtnImg, m_CommonUIAtlas, string.Format(GACHA_SHARE_ITEM_BTN_BG, GACHA_SHARE_ITEM_BTN_SELECTED), false);
        }
        else
        {
            m_UnionNameLbl.color = NO_CHOOSE_CLR_32;
            ImageExtensions.SetSpriteFromAtlas(m_UnionChangeBtnImg, m_CommonUIAtlas, string.Format(GACHA_SHARE_ITEM_BTN_BG, GACHA_SHARE_ITEM_BTN_NORMAL), false);
        }
    }

    //----------------------------------------------------------------------
    public void OnClick()
    {
        // This does nothing if Init has not stored a callback.
        if (mActionClick != null)
        { mActionClick(m_Index); }
    }
}
